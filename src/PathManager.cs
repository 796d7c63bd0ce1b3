using System.Collections.Generic;

/// <summary>
/// The scene's path list (enemy entries, background objects, summoned bats), by id.
/// </summary>
public class PathManager : Sydelio.Common.Singleton<PathManager>
{
    public List<PathInfor> Paths = new List<PathInfor>();
}
