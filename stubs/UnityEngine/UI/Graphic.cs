// Stand-in for UnityEngine.UI.Graphic and MaskableGraphic: keep their colour and material and draw nothing.
using System;

namespace UnityEngine.UI
{
    [RequireComponent(typeof(RectTransform))]
    public abstract class Graphic : MonoBehaviour
    {
        private static Material _defaultMaterial;
        private Material _material;

        public virtual Color color { get; set; } = Color.white;

        // With no material of its own a graphic uses the shared default UI material, as in Unity.
        public virtual Material material
        {
            get
            {
                if (_material != null) return _material;
                if (_defaultMaterial == null)
                {
                    _defaultMaterial = (Material)Activator.CreateInstance(typeof(Material), true);
                    _defaultMaterial.name = "Default UI Material";
                }
                return _defaultMaterial;
            }
            set => _material = value;
        }

        public RectTransform rectTransform => transform as RectTransform;
    }

    public abstract class MaskableGraphic : Graphic
    {
    }
}
