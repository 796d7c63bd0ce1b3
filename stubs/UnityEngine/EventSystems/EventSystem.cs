// Stand-in for UnityEngine.EventSystems.EventSystem: the owner that pointer events are made for; it dispatches nothing.
namespace UnityEngine.EventSystems
{
    public class EventSystem : MonoBehaviour
    {
    }
}
