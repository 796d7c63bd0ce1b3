/// <summary>
/// Lists four play modes; Normal, as value zero, is the default.
/// </summary>
public enum ModePlay
{
    Normal,
    Endless,
    Boss,
    Halloween
}
