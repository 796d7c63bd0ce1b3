/*
 * An empty component that BottomOverlayViewer requires on the same GameObject.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class BottomOverlayLogic : MonoBehaviour
{
}
