// Stand-in for UnityEngine.Material: keeps its colours, texture and texture offsets by property name.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Material : Object
    {
        private readonly Dictionary<string, Color> _colors = new Dictionary<string, Color>();
        private readonly Dictionary<string, Vector2> _offsets = new Dictionary<string, Vector2>();
        internal Renderer owner;

        internal Material()
        {
        }

        /// <summary>
        /// This copy constructor is internal here, whereas Unity's Material(Material) is public and
        /// can be called by scripts.
        /// </summary>
        internal Material(Material source)
        {
            name = source.name + " (Instance)";
            _colors = new Dictionary<string, Color>(source._colors);
            _offsets = new Dictionary<string, Vector2>(source._offsets);
            mainTexture = source.mainTexture;
        }

        public Color color
        {
            get => _colors.TryGetValue("_Color", out var value) ? value : Color.white;
            set => _colors["_Color"] = value;
        }

        // A blank texture, as the blank art would give it.
        public Texture mainTexture { get; set; } = new Texture();

        public Vector2 mainTextureOffset
        {
            get => GetTextureOffset("_MainTex");
            set => SetTextureOffset("_MainTex", value);
        }

        public void SetColor(string name, Color value) => _colors[name] = value;

        public Color GetColor(string name) => _colors.TryGetValue(name, out var value) ? value : default;

        public void SetTextureOffset(string name, Vector2 value) => _offsets[name] = value;

        public Vector2 GetTextureOffset(string name) => _offsets.TryGetValue(name, out var value) ? value : Vector2.zero;
    }
}
