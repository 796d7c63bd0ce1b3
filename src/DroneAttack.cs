/*
 * Base for the drone weapons. Start picks the Spine skin from the drone's rank. While IsAttacking
 * is set, Update calls Attack whenever more than FireRate seconds have passed since AttackTime.
 * Subclasses override Attack, or replace Update to use their own timing.
 */
using Sydelio.Common;
using UnityEngine;

public class DroneAttack : MonoBehaviour
{
    public float Damage = 0.5f;

    public bool IsAttacking;

    protected float AttackTime;

    public float FireRate;

    [SerializeField]
    private Spine.Unity.SkeletonAnimation _droneAni;

    #region Unity method

    protected virtual void Start()
    {
        SetSkin();
    }

    #endregion

    #region Public method

    public void SetAttackData(float fireRate, float damage)
    {
        this.FireRate = fireRate;
        Damage = damage;
    }

    public virtual void StartAttack()
    {
        gameObject.SetActive(true);
        IsAttacking = true;
    }

    public virtual void StopAttack()
    {
        IsAttacking = false;
    }

    public void Hide()
    {
        StopAttack();
        gameObject.SetActive(false);
    }

    public virtual void Update()
    {
        if (!IsAttacking) return;
        
        // Example: with FireRate 0.5 and the last shot at 10.0, the next Attack runs on the first
        // frame after 10.5.
        if (Time.time - AttackTime > FireRate)
        {
            AttackTime = Time.time;
            Attack();
        }
    }

    public virtual void Attack()
    {
    }

    #endregion

    #region Private method

    private void SetSkin()
    {
        // The sibling index selects the drone entry. A drone at index 2 whose entry has Rank 3
        // gets the skin Skin_Lv2.
        var droneId = transform.GetSiblingIndex();
        var droneInfo = MonoService<GameData>.Instance.CurrentAircraftData.Drones[droneId];
        _droneAni.initialSkinName = $"Skin_Lv{droneInfo.Rank - 1}";
        _droneAni.Initialize(true);
    }

    #endregion
}
