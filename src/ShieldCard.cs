/*
 * Receives 2D trigger contacts but does nothing with any of them.
 */
using DG.Tweening;
using UnityEngine;

public class ShieldCard : MonoBehaviour
{
    private void OnTriggerEnter2D(Collider2D hit)
    {
    }
}
