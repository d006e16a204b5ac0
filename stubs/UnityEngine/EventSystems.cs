// Stand-in for the Unity engine's UnityEngine.EventSystems: the pointer-enter handler that the host calls when a
// finger slides onto a control.
namespace UnityEngine.EventSystems
{
    public class PointerEventData
    {
        public Vector2 position;
    }

    public interface IPointerEnterHandler
    {
        void OnPointerEnter(PointerEventData eventData);
    }
}
