/*
 * An attack that spreads each level's bullet pattern over several short volleys instead of firing
 * it at once. AttackByButtlet starts the Fire coroutine. Fire picks random unused pattern slots,
 * fires a few per step and fires the rest on the last step. Enabling and disabling the ship toggle
 * the weapon trail mesh and clear both trail renderers, and AddFireEffect draws a three-part
 * muzzle flash for ranks with the changed bullet style.
 */
using System.Collections;
using System.Collections.Generic;
using Sydelio;
using Sydelio.Common;
using UnityEngine;
using Xft;

/// <summary>
/// Dạng bắn 6
/// [AttackByButtlet] có hiệu ứng
/// </summary>
public class Player6Attack : PlayerAttack
{
    [Header("MODIFIED FIRE")]
    [SerializeField]
    private Sprite[] _Bullets;
    public XWeaponTrail Trail;
    [SerializeField]
    private TrailRenderer _leftRenderer;
    [SerializeField]
    private TrailRenderer _rightRenderer;
    [SerializeField]
    private float _eachStep = 0.1f;
    [SerializeField]
    private int _numberTimeFire = 3;
    [SerializeField]
    private int _maximumFire = 2;

    public override void OnEnable()
    {
        base.OnEnable();
        if (Trail && Trail.mMeshObj)
        {
            Trail.mMeshObj.gameObject.SetActive(true);
        }

    }

    public override void OnDisable()
    {
        base.OnDisable();
        if (Trail && Trail.mMeshObj)
        {
            Trail.mMeshObj.gameObject.SetActive(false);
        }
        // Dropping old trail points keeps the trails from streaking out of the last position when
        // the ship is enabled again.
        _leftRenderer.Clear();
        _rightRenderer.Clear();
    }

    public override void AttackByButtlet()
    {
        StartCoroutine(this.Fire());
    }

    IEnumerator Fire()
    {
        // One cached wait of _eachStep seconds is reused between all volleys.
        var step = Yielders.Get(_eachStep);
        var rank = MonoService<GameData>.Instance.CurrentAircraftData.Ships[PlayerIndex].Rank - 1;
        var Level = this.BulletLevelsPositionData.BulletLvlByRank[rank].LvlPosInfors[BulletLevel].Infors;
        this.FireRate = this.BulletLevelsPositionData.BulletLvlByRank[rank].LvlPosInfors[BulletLevel].FireRate;
        //store all bullet index
        var allIndex = new List<int>();
        for (int j = 0; j < Level.Count; j++)
        {
            allIndex.Add(j);
        }

        for (int i = 0; i < _numberTimeFire; i++)
        {
            // Random.Range on ints excludes its upper bound, so a non-final volley fires 1 to
            // _maximumFire - 1 bullets, which is always 1 with the default of 2. The last volley
            // takes all remaining slots; with 6 slots and 3 volleys that gives 1, 1, then 4.
            var number = i != _numberTimeFire - 1 ? Random.Range(1, _maximumFire) : allIndex.Count;
            for (int j = 0; j < number; j++)
            {
                //pass if have not any bullet
                if (allIndex.Count <= 0)
                {
                    // Stops early once earlier picks have used up every slot.
                    break;
                }
                var index = Random.Range(0, allIndex.Count);
                var realIndex = allIndex[index];
                Bullet = Singleton<BulletPool>.Instance.Pool
                       .Spawn(this.BulletPrefab, AttackTrans.position + Level[realIndex].Offset, Quaternion.Euler(Level[realIndex].Angle)).transform;
                Bullet.GetComponent<PlayerBullet>().InitBullet(this.Damage * Level[realIndex].DamScale * RatIncrease, PlayerIndex, _Bullets[Random.Range(0, _Bullets.Length)]);
                                
                Bullet.GetComponent<BulletMoveDirect>().SetDirect(Vector2.up, Level[realIndex].SpeedBullet);
                Bullet.localScale = Vector3.one * Level[realIndex].SizeScale;
                // Removing the used slot keeps any pattern entry from firing twice in one attack.
                allIndex.RemoveAt(index);
            }
            yield return step;
        }
    }

    protected override void AddFireEffect(float deltaPos)
    {
        var shipData = MonoService<GameData>.Instance.CurrentAircraftData.Ships[PlayerIndex];
        var lvlData = this.BulletLevelsPositionData.BulletLvlByRank[shipData.Rank - 1];
        if (lvlData.IsChangeBulletStyle)
        {
            for (int i = 0; i < 3; i++)
            {
                var efx = Singleton<EffectPool>.Instance.Pool
                        .Spawn(GameConfig.Instance.PlayerFireEffects[transform.GetSiblingIndex()]).transform;
                efx.parent = transform;
                // The middle flash sits deltaPos above the ship; the outer two sit 0.5 to the left
                // and right and 0.04 up.
                if (i == 1)
                {
                    efx.transform.position = transform.position + Vector3.up * deltaPos;
                }
                else
                {
                    efx.transform.position = transform.position + new Vector3((i - 1) * 0.5f, 0.04f);
                }
            }
        }
        else
        {
            base.AddFireEffect(deltaPos);
        }
    }
}
