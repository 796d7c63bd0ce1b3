/*
 * Acts as a detachable boss part with its own share of the boss's health. When that share runs
 * out, the part leaves the boss, moves under the enemy pool's transform, switches to the bullet
 * layer and becomes a dynamic body so physics moves it. Init puts it back and refills the share.
 * Update hides it once it has travelled past the configured vertical range below the origin.
 */
using UnityEngine;

public class Boss11TriggerDamage : EnemyTriggerDam
{
    [SerializeField]
    private Rigidbody2D _rigid;
    [SerializeField]
    private int _baseLayer, _bulletLayer;
	
    [Header("Config")]
    [SerializeField]
    private float _percentHp;
    [SerializeField]
    private float _fullHp, _currentHp;

    private Transform _trans;
    private Transform _parent;
    private Vector3 _localPosition;

	private void Reset()
	{
        _rigid = GetComponent<Rigidbody2D>();   
	}

	/// <summary>
	/// Empty override that does not call the base Awake; the EnemyBase lookup happens in Start and
	/// Init instead.
	/// </summary>
	public override void Awake()
    {
    }
	// Use this for initialization
	void Start () {
        _trans = transform;
        // The boss's EnemyBase sits on this object's grandparent.
        EnemyBase = transform.parent.parent.GetComponent<EnemyBase>();
        _fullHp = EnemyBase.Hp*_percentHp/100;
        _currentHp = _fullHp;
	}
	
	// Update is called once per frame
	void Update () {
		// The y is negated, so with a range of 12 the part hides once its y drops below -12.
		if(-_trans.position.y> GameConfig.Instance.BulletMoveRangY)
		{
            gameObject.SetActive(false);
		}
     }

	public override void Init()
	{
        if (!EnemyBase)
        {
            EnemyBase = transform.parent.parent.GetComponent<EnemyBase>();
        }
        // Only the first Init records the original parent and local offset, so later calls can
        // restore them after TakeDamage has reparented the part.
        if (!_parent)
        {
            _parent = transform.parent;
            _localPosition = transform.localPosition;
        }
        // Init reattaches the part: back in its place on the boss and shown, kinematic and still
        // again, base layer, full share of health restored.
        transform.SetParent(_parent);
        transform.localPosition = _localPosition;
        gameObject.SetActive(true);
        _rigid.velocity = Vector2.zero;
        _rigid.bodyType = RigidbodyType2D.Kinematic;
        gameObject.layer = _baseLayer;
        _fullHp = EnemyBase.Hp * _percentHp / 100;
        _currentHp = _fullHp;
        IsPart = true;
    }

    public override void TakeDamage(float damage)
    {
        base.TakeDamage(damage);

        _currentHp -= damage;

        // Once the share is at or below zero, every further hit runs this block again.
        if(_currentHp<=0)
        {
            IsPart = false;
            _trans.SetParent(Sydelio.Common.Singleton<EnemyPool>.Instance.transform);

            gameObject.layer = _bulletLayer;
            _rigid.bodyType = RigidbodyType2D.Dynamic;
        }
    }
}
