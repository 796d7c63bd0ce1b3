/*
 * Base behaviour for a boss enemy. It sets up EnemyBase health and the hit listener, plays the hit
 * flash, drops items at health thresholds and runs the death sequence, while subclasses supply the
 * pattern through AttackLoop. Subclasses get their numbers from AssignBossData or
 * AssignVariableInBossBattle. StartAttack then clears invulnerability and launches AttackLoop.
 * Each enable resets health, drop progress and material state, and OnDisable stops every
 * coroutine, which is also what ends a running attack loop.
 */
using DG.Tweening;
using Sydelio;
using Sydelio.Common;
using Sydelio.UI;
using Spine;
using Spine.Unity;
using System.Collections;
using UnityEngine;

public class Boss : MonoBehaviour
{
    [System.Serializable]
    public class Atk
    {
        public int bulletNum;
        public float timePerShoot;
        public float bulletMoveSpeed;
    }

    /// <summary>
    /// These are indices into GameConfig.Instance.EnemyDieEffects. Each death burst spawns one
    /// effect per entry, so the default two entries give two effects per burst.
    /// </summary>
    public int[] DieEffectIndex = { 2, 3 };

    [Header("ANIMATION NAMES")]
    [SpineAnimation, SerializeField] protected string Attack1Anim;
    [SpineAnimation, SerializeField] protected string Attack2Anim;
    [SpineAnimation, SerializeField] protected string Attack3Anim;
    [SpineAnimation, SerializeField] protected string Attack4Anim;
    [SpineAnimation, SerializeField] protected string IdleAnim;
    [SpineAnimation, SerializeField] protected string AppearAnim;

    public WaveData BossWave;

    [Header("BOSS MODIFIED")]
    protected bool _effectTakeDamage;
    public EnemyBase EnemyBase;
    public bool IsAttacking;
    public SkeletonAnimation Anim;
    public Material MaterialSkin;

    protected float CountTimeToSwitchAttack = 0.0f;

    private bool _isInit = false;

    private int _bossHpItemIndex = 0;

    private int _numItem = 0;

    private float _healthExtra = 0;

    public virtual void AssignBossData(BossDataBase bossDatabase)
    {
    }

    public virtual void AssignVariableInBossBattle(BossBattleEditDataBase bossEditData)
    {
        // The bonus is stored as well as applied, because OnEnable calls InitHp, which resets
        // health, and then adds this same bonus again.
        _healthExtra = bossEditData.IncsHealthPoint;
        EnemyBase.AddHealthExtraBossBattleMode(_healthExtra);
    }

    public virtual void Awake()
    {
        EnemyBase = GetComponent<EnemyBase>();
        EnemyBase.OnEnemyHitDam += OnEnemyHitDam;
    }

    protected virtual void OnDestroy()
    {
        EnemyBase.OnEnemyHitDam -= OnEnemyHitDam;
    }

    public virtual void OnEnable()
    {
        BossWave = null;
        _bossHpItemIndex = 0;
        _numItem = 0;
        // The boss takes no damage from each enable until StartAttack clears this flag.
        EnemyBase.NoDam = true;
        EnemyBase.InitHp(MonoService<GameData>.Instance.EnemiesData.Datas[EnemyBase.Index]);
        EnemyBase.AddHealthExtraBossBattleMode(_healthExtra);
        // Added on every enable; EnemyBase drops its killed listeners on disable, so each life
        // has this one.
        EnemyBase.AddOnKilledListener(OnEnemyDie);
        if (Anim && Anim.state != null) Anim.state.SetAnimation(0, AppearAnim, true);
        if (MaterialSkin) MaterialSkin.color = Color.white;
        // Puts back the un-flashed material in case the boss was disabled while a hit flash was
        // still running, and lets the next hit flash again.
        if (MaterialSkin) MaterialSkin.SetColor("_Black", Color.black);
        _effectTakeDamage = false;
    }

    private void OnDisable()
    {
        if (MaterialSkin) MaterialSkin.color = Color.white;
        if (MaterialSkin) MaterialSkin.SetColor("_Black", Color.black);
        StopAllCoroutines();
    }

    public virtual void Start()
    {
        _isInit = true;
    }

    public virtual void Update()
    {
        if (BossWave == null)
            return;
        // Items drop only outside Endless mode, and only while _numItem is zero, so two drops
        // never overlap. Example: with Hps = [{Hp 800, NumItem 3}, {Hp 400, NumItem 5}], health
        // falling to 790 sets _numItem to 3, moves the index to 1 and starts three drops. The 400
        // threshold is checked only after all three have spawned. The index only rises, so each
        // threshold fires once per life.
        if (Service<GamePlayState>.Instance.ModePlay != ModePlay.Endless && _numItem == 0 && _bossHpItemIndex < BossWave.Boss.Hps.Count && EnemyBase.CurHp < BossWave.Boss.Hps[_bossHpItemIndex].Hp)
        {
            _numItem = BossWave.Boss.Hps[_bossHpItemIndex].NumItem;
            _bossHpItemIndex++;
            StartCoroutine(SpawnItems(_numItem));
        }
    }

    IEnumerator SpawnItems(int number)
    {
        // Spawns one Power item every half second, up to 2 units off on each axis. It counts
        // _numItem down so that Update can resume checking thresholds.
        for (int i = 0; i < number; i++)
        {
            ItemBase item = Sydelio.Common.Singleton<ItemPool>.Instance.SpawnItem();
            item.transform.position = transform.position + new Vector3(Random.Range(-2f, 2f), Random.Range(-2f, 2f));
            item.SetItem((int)ItemID.Power);
            _numItem--;
            yield return Yielders.Get(.5f);
        }
    }

    protected virtual void OnEnemyDie()
    {
        Singleton<EnemyBulletPool>.Instance.Pool.DespawnAll();
        Service<GamePlayState>.Instance.AddInGameScore(MonoService<GameData>.Instance.EnemiesData.Datas[EnemyBase.Index].Score);
        Service<CameraService>.Instance.ShakeCamera(0.5f, 2f);
        // Time slows to a fifth of normal speed, then a tween raises it from 0.2 back to 1 over
        // one second after a 0.3 second delay.
        Time.timeScale = 0.2f;
        DOTween.To((value)=> 
        {
            Time.timeScale = value;
        },.2f,1,1f).SetDelay(.3f);

        StartCoroutine(SpawnEffectExplosive());
    }

    IEnumerator SpawnEffectExplosive()
    {
        // Integer Random.Range excludes the upper bound, so there are 2 or 3 bursts, 0.1 seconds
        // apart. Every effect in one burst shares a single random point, giving 4 or 6 effects
        // with the default indices.
        int timeSpawn = Random.Range(2, 4);
        for (int i = 0; i < timeSpawn; i++)
        {
            Vector3 position = transform.position + new Vector3(Random.Range(-2f, 2f), Random.Range(-2f, 2f));
            for (int j = 0; j < DieEffectIndex.Length; j++)
            {
                Transform effect = Singleton<EffectPool>.Instance.Pool.Spawn(GameConfig.Instance.EnemyDieEffects[DieEffectIndex[j]]).transform;
                effect.position = position;
            }
            yield return Yielders.Get(0.1f);
        }
    }

    public virtual void OnEnemyHitDam()
    {
        // The health bar refreshes on every hit, but a flash starts only when none is running, so
        // rapid hits do not stack flash coroutines.
        UIManager.Instance.GamePage.BossHpBar.UpdateHp(EnemyBase.CurHp, EnemyBase.Hp);
        if (!_effectTakeDamage)
        {
            if (MaterialSkin) StartCoroutine(FadeTakeDamage(MaterialSkin));
        }
    }

    public virtual void StartAttack()
    {
        EnemyBase.NoDam = false;
        IsAttacking = true;
        // StartCoroutine cannot run on an inactive object, so on an inactive boss only the flags
        // change.
        if (gameObject.activeInHierarchy)
            StartCoroutine(AttackLoop());
    }

    protected IEnumerator FadeTakeDamage(Material mat)
    {
        _effectTakeDamage = true;
        float timePerStep = 0.01f;
        float timeFade = 0.1f;
        int numberFade = 1;
        float minFade = 0.3f;
        // With these values, speedFade = 0.7 * 2 * 1 * 0.01 / 0.1 = 0.14, and the loop runs about
        // ten steps of 0.01 seconds. PingPong(counter, 0.3) keeps the gray between 0 and 0.3. On
        // the first step counter becomes 0.84, which gives 0.24, so _Black is set to (0.24, 0.24,
        // 0.24).
        float speedFade = (1 - minFade) * 2 * numberFade * timePerStep / timeFade;
        float timer = 0;
        float counter = 1 - minFade;
        var w = Yielders.Get(timePerStep);
        while (timer < timeFade)
        {
            counter += speedFade;
            Color newColor = Color.black;
            float newValue = Mathf.PingPong(counter, minFade);
            newColor.g = newValue;
            newColor.r = newValue;
            newColor.b = newValue;
            mat.SetColor("_Black", newColor);
            timer += timePerStep;
            yield return w;
        }
        mat.color = Color.white;
        mat.SetColor("_Black", Color.black);
        _effectTakeDamage = false;
    }

    public virtual void StopAttack()
    {
        // This base version only clears the flag; the coroutine started by StartAttack stops when
        // OnDisable calls StopAllCoroutines.
        IsAttacking = false;
    }

    public virtual IEnumerator AttackLoop()
    {
        yield return null;
    }
}
