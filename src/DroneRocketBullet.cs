/*
 * Drives a homing drone rocket. On each activation it resets to live and picks the closest enemy.
 * While live, it turns toward its target at up to 90 degrees per second, flies along its local
 * right axis and despawns outside the bullet range. On a hit, DroneBullet calls OnDie, which hides
 * the rocket and disables its collider. Update then despawns it 0.2 seconds later.
 */
using Sydelio.Common;
using UnityEngine;
using UnityEngine.Serialization;

public class DroneRocketBullet : MonoBehaviour
{
    [SerializeField]
    private float _speed = 10;
    
    [SerializeField]
    private float _countTime;

    public bool IsLive;

    public SpriteRenderer Render;

    public Collider2D Collider2D;

    private Vector3 velocity;

    public Transform Target;
    
    private Transform _transform;

    private void Awake()
    {
        _transform = transform;
    }

    private void OnEnable()
    {
        IsLive = true;
        Render.enabled = true;
        Collider2D.enabled = true;

        // Awake runs before the first OnEnable, so _transform is already set when FindTarget uses
        // it.
        FindTarget();
    }

    private void Start()
    {
        // The handler is subscribed in Start, which runs once per object, so pooled reuse does not
        // add it twice. A non-null OnDie also stops DroneBullet from despawning the rocket itself.
        GetComponent<DroneBullet>().OnDie += OnDie;
    }

    private void Update()
    {
        if (IsLive)
        {
            if (Target != null)
            {
                _transform.eulerAngles = new Vector3(0 ,0,
                    Mathf.MoveTowardsAngle(_transform.eulerAngles.z,
                        GameHelper.GetAngle(Target.position - _transform.position), Time.deltaTime * 90));
            }

            _transform.Translate(Vector3.right * Time.deltaTime * _speed);
            
            if (_transform.position.x > GameConfig.Instance.BulletMoveRangX ||
                _transform.position.x < -GameConfig.Instance.BulletMoveRangX ||
                _transform.position.y > GameConfig.Instance.BulletMoveRangY ||
                _transform.position.y < -GameConfig.Instance.BulletMoveRangY)
            {
                Singleton<DroneBulletPool>.Instance.Pool.Despawn(_transform);
            }
        }
        else
        {
            _countTime += Time.deltaTime;
            if (_countTime >= 0.2f)
            {
                Singleton<DroneBulletPool>.Instance.Pool.Despawn(_transform);
            }
        }
    }

    private void FindTarget()
    {
        var target = Singleton<EnemyPool>.Instance.FindClosest(_transform.position,
            e => e.gameObject.activeInHierarchy && e.transform);

        if (target != null)
        {
            if (!target.CompareTag("B"))
            {
                // Ordinary enemies are steered at through their first child. Enemies tagged B are
                // steered at through the boss's transform closest to the rocket.
                Target = target.transform.GetChild(0);
            }
            else
            {
                var boss = target.GetComponent<BossBase>();
                Target = boss.GetClosestTran(_transform.position);
            }
        }
    }

    private void OnDie()
    {
        IsLive = false;
        _countTime = 0;
        Render.enabled = false;
        Collider2D.enabled = false;
    }
}
