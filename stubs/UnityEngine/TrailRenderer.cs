// Stand-in for UnityEngine.TrailRenderer: keeps no trail points and draws nothing.
namespace UnityEngine
{
    public class TrailRenderer : Renderer
    {
        // Removes the trail's points; none are kept here.
        public void Clear()
        {
        }
    }
}
