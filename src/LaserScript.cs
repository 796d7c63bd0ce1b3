/*
 * An enemy laser driven by the ShowLaser coroutine. The warning line fades in while the laser
 * turns toward the player, then tracking stops for _stopChaseTime. The laser then shows for
 * Duration, hitting the player each frame it is active, and both lines fade out. ShowLaser sets
 * the rotating and isActive flags in that order, Update and TargetPlayer act on them, and OnEnable
 * clears them.
 */
using DG.Tweening;
using Sydelio;
using System.Collections;
using UnityEngine;

public class LaserScript : MonoBehaviour
{
    [SerializeField]
    private float _warningTime = 0.5f;
    public LineRenderer Warning;
    public LineRenderer Laser;
    public float Duration;
    [SerializeField]
    private float _chaseTime;
    [SerializeField]
    private float _stopChaseTime;
    [SerializeField]
    private LayerMask _layerMask;
    private bool isActive;
    [SerializeField]
    private bool _canRotate;
    private bool rotating;
    private Transform player;
    // Use this for initialization
    void Start()
    {
        // The player transform is cached once here, so TargetPlayer does not look it up every
        // frame.
        player = PlayerController.Instance.transform;
    }

    void OnEnable()
    {
        // Pooled lasers reset on enable so a reused one does not aim, fire or show any lines at
        // once.
        isActive = false;
        rotating = false;
        Warning.gameObject.SetActive(false);
        Laser.gameObject.SetActive(false);
    }

    public void UpdateLengh(Vector3 position)
    {
        // The warning line's second point and the laser line's third point both move to the given
        // end position.
        Warning.SetPosition(1, position);
        Laser.SetPosition(2, position);
    }

    public IEnumerator ShowLaser()
    {
        rotating = true;
        Warning.gameObject.SetActive(true);
        Warning.material.color = GameDefine.WhileTranparent;
        Warning.material.DOFade(0.8f, 0.3f).SetEase(Ease.Linear);
        // Timeline with the defaults: tracking for 0.5 s, then still for _stopChaseTime, then
        // firing for Duration, then a 0.2 s fade.
        yield return Yielders.Get(_warningTime);
        rotating = false;
        yield return Yielders.Get(_stopChaseTime);
        isActive = true;
        Warning.material.DOFade(0, 0.1f).SetEase(Ease.Linear);
        Laser.material.color = GameDefine.WhileTranparent;
        Laser.gameObject.SetActive(true);
        Laser.material.DOFade(1, 0.5f).SetEase(Ease.Linear);
        yield return Yielders.Get(Duration);
        isActive = false;
        Laser.material.DOFade(0, 0.2f).SetEase(Ease.Linear);
        yield return Yielders.Get(0.2f);
        Warning.gameObject.SetActive(false);
        Laser.gameObject.SetActive(false);
    }

    void TargetPlayer()
    {
        if (_canRotate && rotating)
        {
            Vector3 dir = player.position - transform.position;
            // The +90 offset is needed because the beam points along -transform.up. With rotation
            // z = angle + 90, -up lines up with the direction to the player. A new tween over
            // _chaseTime starts every frame while tracking.
            transform.DORotate(new Vector3(0, 0, Mathf.Atan2(dir.y, dir.x) * Mathf.Rad2Deg + 90), _chaseTime);
        }
    }

    void Update()
    {
        if (isActive)
        {
            // The linecast reaches 15 units along the beam and returns every hit on _layerMask.
            // HitPlayer is called once for each hit tagged P, every frame the laser is active.
            RaycastHit2D[] hits = Physics2D.LinecastAll(transform.position, transform.position + -transform.up * 15f, _layerMask);
            foreach (RaycastHit2D hit in hits)
            {
                if (hit.transform.CompareTag("P"))
                {
                    PlayerController.Instance.HitPlayer();
                }
            }

        }
        TargetPlayer();

    }
}
