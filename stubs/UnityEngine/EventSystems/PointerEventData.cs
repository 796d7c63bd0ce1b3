// Stand-in for UnityEngine.EventSystems.PointerEventData: the pointer's movement since the last event.
namespace UnityEngine.EventSystems
{
    public class PointerEventData
    {
        public PointerEventData(EventSystem eventSystem)
        {
        }

        public Vector2 delta { get; set; }
    }
}
