// Stand-in for UnityEngine.Renderer and SpriteRenderer: they keep their values and draw nothing.
namespace UnityEngine
{
    public class Renderer : Component
    {
        // The material the renderer starts with, as the blank art would give it.
        private Material _material = new Material();

        public bool enabled { get; set; } = true;

        public Material sharedMaterial => _material;

        // The renderer's own material: reading it the first time replaces a shared one by a copy.
        public Material material
        {
            get
            {
                if (_material.owner != this) _material = new Material(_material) { owner = this };
                return _material;
            }
        }
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite { get; set; }
        public Color color { get; set; } = Color.white;
    }
}
