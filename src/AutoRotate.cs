using UnityEngine;

/// <summary>
/// Spins its object around z at a steady speed (the light behind a shop icon).
/// </summary>
public class AutoRotate : MonoBehaviour
{
    public float Speed = 30;

    private void Update()
    {
        transform.Rotate(0, 0, Speed * Time.deltaTime);
    }
}
