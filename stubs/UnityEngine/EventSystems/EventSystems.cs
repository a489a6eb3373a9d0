// Stand-in for UnityEngine.EventSystems: the pointer and drag handler interfaces that UI scripts
// implement, and PointerEventData, the data the host hands to them in place of a touch screen.
namespace UnityEngine.EventSystems
{
    public interface IEventSystemHandler { }

    public interface IPointerDownHandler : IEventSystemHandler { void OnPointerDown(PointerEventData eventData); }
    public interface IPointerUpHandler : IEventSystemHandler { void OnPointerUp(PointerEventData eventData); }
    public interface IPointerExitHandler : IEventSystemHandler { void OnPointerExit(PointerEventData eventData); }
    public interface IDragHandler : IEventSystemHandler { void OnDrag(PointerEventData eventData); }

    public class PointerEventData
    {
        // Unity's takes the EventSystem; there is none here, so this one takes nothing.
        public PointerEventData() { }

        // Screen position of the pointer, in pixels from the bottom left.
        public Vector2 position { get; set; }
        // True while the pointer is being dragged.
        public bool dragging { get; set; }
    }
}
