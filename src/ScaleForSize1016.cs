/*
 * Shrinks the object to 0.9 scale when the main camera's width/height ratio exceeds _currentSize,
 * checked on Start and on each enable; e.g. 1080×1920 gives 0.5625 and keeps the scale, while
 * 1200×1920 gives 0.625 and shrinks. The scale is never set back.
 */
using UnityEngine;

public class ScaleForSize1016 : MonoBehaviour
{
    [SerializeField] private float _currentSize = 0.5625f;

    private void Start()
    {
        if (Radio() > _currentSize)
        {
            transform.localScale = Vector3.one * 0.9f;
        }   
    }

    private void OnEnable()
    {
        if (Radio() > _currentSize)
        {
            transform.localScale = Vector3.one * 0.9f;
        }
    }

    float Radio()
    {
        return (float)Camera.main.pixelWidth / Camera.main.pixelHeight;
    }
}
