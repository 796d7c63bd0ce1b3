/*
 * Deactivates its own game object as soon as Start runs.
 */
using UnityEngine;

public class ControlUIForIphoneX : MonoBehaviour
{
    void Start ()
    {
      gameObject.SetActive(false);
    }
}
