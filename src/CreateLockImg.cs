using UnityEngine;

/// <summary>
/// Sits above the level map nodes and remembers the node selected last.
/// </summary>
public class CreateLockImg : MonoBehaviour
{
    public LevelItemUI CurrentLevel { get; set; }
}
