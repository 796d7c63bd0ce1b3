using UnityEngine;

/// <summary>
/// The top bar of the menus (currency counters); hidden while a level is played.
/// </summary>
public class TopBarController : MonoBehaviour
{
}
