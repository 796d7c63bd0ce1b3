/*
 * Eases the drone toward the player's DronePosition each frame. Lerp clamps its factor, so with
 * _speed 50 any frame of 0.02 s or longer snaps the drone straight there.
 */
using UnityEngine;

public class DroneMovement : MonoBehaviour
{
    [SerializeField]
    private float _speed = 50;
    
    [SerializeField]
    private PlayerController _playerController;

    private Transform _transform;

    private void Awake()
    {
        _transform = transform;
    }

    private void Update()
    {
        _transform.position = Vector3.Lerp(_transform.position, _playerController.DronePosition.position,Time.deltaTime*_speed);
    }
}
