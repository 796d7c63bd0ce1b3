using UnityEngine;

/// <summary>
/// The floating score label that ScoreJumpPool spawns.
/// </summary>
public class ScoreController : MonoBehaviour
{
}
