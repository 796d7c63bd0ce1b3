// Stand-in for UnityEngine.UI.VerticalLayoutGroup: keeps its settings and lays nothing out.
namespace UnityEngine.UI
{
    [RequireComponent(typeof(RectTransform))]
    public class VerticalLayoutGroup : MonoBehaviour
    {
        public float spacing { get; set; }
        public bool childControlHeight { get; set; } = true;
    }
}
