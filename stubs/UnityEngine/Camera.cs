// Stand-in for UnityEngine.Camera: keeps its values and draws nothing.
using System.Linq;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float orthographicSize = 5f;
        /// <summary>
        /// This is a plain field fixed at this value here, while Unity derives the aspect from the
        /// screen unless it is set.
        /// </summary>
        public float aspect = 0.5625f;

        public int pixelWidth => Screen.width;
        public int pixelHeight => Screen.height;

        public static Camera main => GameObject.All
            .Where(g => g.activeInHierarchy && g.CompareTag("MainCamera"))
            .Select(g => g.GetComponent<Camera>())
            .FirstOrDefault(c => c != null && c.enabled);
    }
}
