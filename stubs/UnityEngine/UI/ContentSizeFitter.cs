// Stand-in for UnityEngine.UI.ContentSizeFitter: only its enabled flag is used; it resizes nothing.
namespace UnityEngine.UI
{
    [RequireComponent(typeof(RectTransform))]
    public class ContentSizeFitter : MonoBehaviour
    {
    }
}
