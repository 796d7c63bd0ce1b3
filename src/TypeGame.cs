/// <summary>
/// What the aircraft screens show: combat power, or damage otherwise.
/// </summary>
public enum TypeGame
{
    CombatPower,
    Damage
}
