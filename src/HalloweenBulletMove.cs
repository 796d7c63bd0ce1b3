/*
 * Moves a bat-style bullet along a wobbling line. Normal bullets get a random wave size, speed and
 * direction when enabled, and follow a sine path each frame. Summoned bullets skip their own
 * movement and the range check; a path tween moves them instead.
 */
using System;
using UnityEngine;
using Random = UnityEngine.Random;

public class HalloweenBulletMove : BulletMove
{
   public float speedUpDown;
   public float distanceUpDown;
   public float deltaX;
   public float period;
   public int direct;
   
   [SerializeField]
   private Animator _ani;
   
   private bool _isGetPositionStart;

   private bool _isSummoned;

   private void OnEnable()
   {
      // _isSummoned here holds whatever the last SetBullet call on this object set.
      if (!_isSummoned)
      {
         distanceUpDown = UnityEngine.Random.Range(0.15f,0.275f);
         MoveSpeed = UnityEngine.Random.Range(7.5f,8.5f);
         speedUpDown = UnityEngine.Random.Range(10f,15f);
         period = 0;
         direct = UnityEngine.Random.Range(0f, 1f)>0.5f?1:-1;
      }
      
   }

    public void SetBullet(float speed,bool isSummoned)
    {
       _isSummoned = isSummoned;
       MoveSpeed = speed;
       SetAni();
    }

    private void SinMove()
    {
       if (!_isGetPositionStart)
       {
          _isGetPositionStart = true;
          deltaX = transform.position.x;
       }
       period += Time.deltaTime*direct;
       // The sideways speed is dy times MoveSpeed. With distanceUpDown 0.2 at the sine's peak, it
       // is a fifth of the forward speed.
       var dy = Mathf.Sin(speedUpDown*period)*distanceUpDown;
        Trans.Translate((Vector2.up+Vector2.right*dy)*MoveSpeed*Time.deltaTime);
    }

    private void SetAni()
    {
       _ani.Play(_isSummoned?"RedFly":"Fly");
    }
    
    private void OnDisable()
    {
       _isGetPositionStart = false;
    }

    public override void Update()
    {
       if (!_isSummoned)
       {
          SinMove();
          base.Update();
       }
    }
}
