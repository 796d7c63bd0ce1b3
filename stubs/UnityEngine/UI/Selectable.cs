// Stand-in for UnityEngine.UI.Selectable: the interactable flag of UI controls.
namespace UnityEngine.UI
{
    // Unity puts every UI control on a RectTransform; requiring one gives a blank scene's controls theirs.
    [RequireComponent(typeof(RectTransform))]
    public class Selectable : MonoBehaviour
    {
        public bool interactable { get; set; } = true;
    }
}
