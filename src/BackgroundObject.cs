/*
 * Moves one background decoration each frame through a delegate chosen by its MoveType. Start
 * parks the object at y = 40, and after the Yielders.Get(3) yield SetMove picks the delegate.
 * Until then, and for Path objects, which get none, Update does nothing.
 */
using System.Collections;
using UnityEngine;

public class BackgroundObject : MonoBehaviour
{
    public enum MoveType
    {
        Normal,
        Path,
        Rotate,
        MoveRotate
    }
    [SerializeField] private MoveType _moveType;

    [SerializeField] private float _speed;

    private System.Action _doMove;

    public MoveType ObjMoveType { get { return _moveType; } }
    public float Speed { get { return _speed; } }

    public void SetSpeed(float speed)
    {
        _speed = speed;
    }

    private void Start()
    {
        StartCoroutine(DoSetMove());
    }
    private void SetMove()
    {
        switch (_moveType)
        {
            case MoveType.Normal:
                _doMove = NormalMove;
                break;
            case MoveType.Rotate:
                // The lambda reads _speed on every call, so a later SetSpeed changes the spin
                // rate.
                _doMove = () => RotateMove(_speed);
                break;
            case MoveType.MoveRotate:
                _doMove = () =>
                {
                    NormalMove();
                    // Spin here is fixed at 15 degrees per second, whatever _speed is.
                    RotateMove(15);
                };
                break;
        }
    }

    IEnumerator DoSetMove()
    {
        transform.position = new Vector3(transform.position.x, 40, transform.position.z);
        yield return Yielders.Get(3);
        SetMove();
    }

    private void NormalMove()
    {
        transform.position += Vector3.down * _speed * Time.deltaTime;

        // Wraps from -40 back to 40. At speed 5, one pass of 80 units takes 16 seconds.
        if(transform.position.y < -40)
        {
            transform.position = new Vector3(transform.position.x, 40, transform.position.z);
        }
    }

    private void PathMove()
    {

    }

    private void RotateMove(float speed)
    {
        // A negative z angle turns the object clockwise in the usual 2D view.
        transform.Rotate(0, 0, -1 * speed * Time.deltaTime);
    }

    private void Update()
    {
        _doMove?.Invoke();
    }
}
