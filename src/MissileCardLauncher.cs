/*
 * Launches a set number of pooled missiles one after another from the bottom edge of the bullet
 * area, each at a random x and moving straight up, then hides the launcher. The pool container is
 * fetched in Awake, and the caller has to start the coroutine. SetData can replace the launch
 * numbers beforehand.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Sydelio.Common;

public class MissileCardLauncher : MonoBehaviour
{
    //[0] damegaBullet of one missile, [1] numberMissile, [2] timeLaunch
    [SerializeField]
    private List<float> _dataLaunch;

    [SerializeField]
    private GameObject _missile;

    protected PoolContainer _container;

    private void Awake()
    {
        _container = BulletPool.Instance.Pool.GetPoolContainer(_missile, null);
    }

    public IEnumerator Lauchmissiles()
    {
        // Spacing between shots: a timeLaunch of 1.5 with 3 missiles fires one every 0.5 s.
        float firerate = _dataLaunch[2] / _dataLaunch[1];
        float timer = 0f;
        int count = 0;
        while (count < _dataLaunch[1])
        {
            // timer starts at 0, so the first shot fires on the first frame whose Time.time
            // exceeds firerate.
            if ((timer + firerate) < Time.time)
            {
                timer = Time.time;
                Transform bullet = _container.Spawn().transform;
                
                var startPosition = Vector3.zero;
                startPosition.y = -GameConfig.Instance.BulletMoveRangY;
                startPosition.x = Random.Range(-GameConfig.Instance.BulletMoveRangX, GameConfig.Instance.BulletMoveRangX);
                bullet.position = startPosition;
                bullet.GetComponent<PlayerBullet>().InitBullet(_dataLaunch[0]);
                bullet.GetComponent<BulletMoveDirect>().SetDirect(Vector2.up, 10);
                count += 1;
            }
            yield return null;
        }
        gameObject.SetActive(false);
    }

    public void SetData(List<float> numeral)
    {
        // Stores the caller's list itself rather than a copy, so later edits to that list change
        // the launch numbers.
        _dataLaunch = numeral;
    }
}
