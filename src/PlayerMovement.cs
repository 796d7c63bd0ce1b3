using System;
using Sydelio;
using Sydelio.Common;
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Moves the player by the screen drag, scaled by MaxMoveSpeed (the sensitivity setting) and kept
/// inside the camera view. DroneMovement gets each move's delta.
/// </summary>
public class PlayerMovement : MonoBehaviour, IDragHandler
{
    public float MaxMoveSpeed = 1;

    public event Action<Vector3> DroneMovement;

    private Transform _trans;

    private void Awake()
    {
        _trans = transform;
        MaxMoveSpeed = GameConfig.Sensitive;
    }

    public void OnDrag(PointerEventData eventData)
    {
        if (!PlayerController.Instance.IsAlive) return;
        var camera = Camera.main;
        // Screen pixels to world units: the view is 2 * orthographicSize tall.
        var pixelToWorld = 2 * camera.orthographicSize / Screen.height;
        var oldPos = _trans.position;
        var newPos = oldPos + (Vector3)(eventData.delta * pixelToWorld * MaxMoveSpeed);
        var width = Service<CameraService>.Instance.GetWidth();
        newPos.x = Mathf.Clamp(newPos.x, -width, width);
        newPos.y = Mathf.Clamp(newPos.y, -camera.orthographicSize, camera.orthographicSize);
        _trans.position = newPos;
        DroneMovement?.Invoke(newPos - oldPos);
    }
}
