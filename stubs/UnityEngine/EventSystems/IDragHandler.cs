// Stand-in for UnityEngine.EventSystems.IDragHandler: receives the host's drags.
namespace UnityEngine.EventSystems
{
    public interface IDragHandler
    {
        void OnDrag(PointerEventData eventData);
    }
}
