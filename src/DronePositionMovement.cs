/*
 * Moves this transform in local space by twice each movement delta received from
 * PlayerMovement.DroneMovement. The result stays within _distance of the parent's origin.
 */
using DG.Tweening;
using UnityEngine;

public class DronePositionMovement : MonoBehaviour
{
    [SerializeField]
    private float _distance = 1.28f;

    [SerializeField]
    private float _speed = 50f;
    
    [SerializeField]
    private Transform _trans;
    
    [SerializeField]
    private Transform _player;

    private void Start()
    {
        _trans = transform;
        _player = PlayerController.Instance.transform;
        PlayerController.Instance.GetComponent<PlayerMovement>().DroneMovement += MoveFollowTarget;
    }

    public void MoveFollowTarget(Vector3 delta)
    {
        var posibleNewPos = _trans.localPosition + delta*2;
        // Example: local (1,0,0) plus the delta (0.2,0,0) doubled gives (1.4,0,0), which the
        // default distance clamps to (1.28,0,0).
        if (posibleNewPos.magnitude > _distance)
        {
            posibleNewPos = posibleNewPos.normalized*_distance;
        }

        _trans.localPosition = posibleNewPos;
    }
}
