/// <summary>
/// An enum with no members; only its unnamed default value 0 exists.
/// </summary>
public enum EvolveInforType
{
}
