/// <summary>
/// Names the two kinds of wave: an ordinary one and a boss one.
/// </summary>
public enum WaveType
{
    Normal,
    Boss
}
