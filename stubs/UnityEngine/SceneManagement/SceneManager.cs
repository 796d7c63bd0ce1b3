// Stand-in for UnityEngine.SceneManagement.SceneManager: scenes are not written, so a load only completes.
namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static AsyncOperation LoadSceneAsync(string sceneName) => new AsyncOperation();
    }
}
