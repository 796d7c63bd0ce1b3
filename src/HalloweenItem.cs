/*
 * A Halloween drop launched upward with a sideways push, spinning as it falls. It bounces off a
 * floor at y = -6, each bounce lower than the last, and goes back to the item pool after four
 * bounces.
 */
using Sydelio;
using Sydelio.Common;
using UnityEngine;

public class HalloweenItem : ItemBase
{
    [SerializeField]
    private int _type = 0;
    [SerializeField] Rigidbody2D _rBody = null;
    [SerializeField] int _bounceTime = 0;
    [SerializeField] int _direct = 0;
    [SerializeField] bool _canCountBounce = false;
    private void OnEnable()
    {
        // Pooled items are reused, so the bounce count and flag start fresh on each enable.
        _bounceTime = 0;
        _canCountBounce = false;
    }

    protected override void Awake()
    {
        base.Awake();
     
    }

    public void DropDirect()
    {
        float velocityX = 0;
        float posX = transform.position.x;
        // Items left of -0.5 drift right and items right of 0.5 drift left, for example x = -2
        // gives 1 to 1.5 and _direct = 1. Items in the middle band get a random sideways speed,
        // and its sign picks the direction.
        if (posX < -0.5)
        {
            velocityX = Random.Range(1f, 1.5f);
            _direct = 1;
        }
        else if (posX > 0.5)
        {
            velocityX = Random.Range(-1.5f, -1f);
            _direct = -1;
        }
        else
        {
            velocityX = Random.Range(-1.5f, 1.5f);
            if (velocityX < 0)
            {
                _direct = -1;
            }
            else
            {
                _direct = 1;
            }
            
        }
      
        _rBody.velocity = new Vector2(velocityX, 5);
    }

    void Bounce()
    {
        // While below the floor, the velocity is reset every frame to bounce upward at 7 minus the
        // bounce count, so the heights go 7, 6, 5, 4.
        if(_transform.position.y < -6f)
        {
            _rBody.velocity = new Vector2(_direct * 0.5f, 7 - _bounceTime);
             _canCountBounce = true;
            
        }
        // A bounce is counted once, when the item rises back above -6 after a reset.
        if(_canCountBounce)
        {
            if(_transform.position.y >= -6f)
            {
                _bounceTime++;
                _canCountBounce = false;
            }
        }
        if(_bounceTime >= 4)
        {
            Singleton<ItemPool>.Instance.Pool.Despawn(transform);
        }
    }

    /// <summary>
    /// This replaces the base Update, so ItemBase's movement by _moveDirect and its despawn below
    /// the bullet range do not run for this item.
    /// </summary>
    protected override void Update()
    {
        _transform.Rotate(Vector3.forward * 3);
        Bounce();
    }

    public int type { get => _type; set => _type = value; }
}
