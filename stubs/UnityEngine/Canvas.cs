// Stand-in for UnityEngine.Canvas: the root of a UI tree; it draws nothing.
namespace UnityEngine
{
    [RequireComponent(typeof(RectTransform))]
    public sealed class Canvas : Behaviour
    {
    }
}
