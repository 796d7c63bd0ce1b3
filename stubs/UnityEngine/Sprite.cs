// Stand-in for UnityEngine.Sprite, Texture and Bounds: blank art, with no size.
namespace UnityEngine
{
    public class Sprite : Object
    {
        private Sprite()
        {
        }

        public Bounds bounds { get; }
    }

    public class Texture : Object
    {
        internal Texture()
        {
        }

        public int height { get; set; }
    }

    public struct Bounds
    {
        public Vector3 size { get; set; }
    }
}
