// Stand-in for UnityEngine.UI.Text: keeps its text and draws nothing.
namespace UnityEngine.UI
{
    public class Text : MaskableGraphic
    {
        private string _text = "";

        public virtual string text
        {
            get => _text;
            set => _text = value ?? "";
        }
    }
}
