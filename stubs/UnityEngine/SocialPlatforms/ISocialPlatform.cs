// Stand-in for the UnityEngine.SocialPlatforms namespace, which the scripts only import.
namespace UnityEngine.SocialPlatforms
{
    public interface ISocialPlatform
    {
    }
}
