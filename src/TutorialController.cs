using Sydelio.Common;

/// <summary>
/// The scene's tutorial state: while IsInTutorial is set, the back action is ignored.
/// </summary>
public class TutorialController : Singleton<TutorialController>
{
    public bool IsInTutorial { get; set; }
}
