/// <summary>
/// Declares no named values, so a default QuestType holds zero.
/// </summary>
public enum QuestType
{
}
