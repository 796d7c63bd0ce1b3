// Stand-in for UnityEngine.UI.Text: keeps its text and draws nothing.
namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text = "";
    }
}
