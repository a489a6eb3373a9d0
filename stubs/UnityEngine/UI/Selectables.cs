// Stand-in for UnityEngine.UI.Button, Slider and InputField: the controls' values and their
// events. The host presses a button by invoking onClick. The events are not serialized, so a
// copy made by Instantiate starts with no listeners, as Unity's runtime listeners.
using System;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class Button : MonoBehaviour
    {
        [Serializable] public class ButtonClickedEvent : UnityEvent { }

        [NonSerialized] ButtonClickedEvent clicked = new ButtonClickedEvent();

        public ButtonClickedEvent onClick { get { return clicked; } }
    }

    public class Slider : MonoBehaviour, IPointerDownHandler, IDragHandler
    {
        [Serializable] public class SliderEvent : UnityEvent<float> { }

        [NonSerialized] SliderEvent changed = new SliderEvent();
        float current, minValue = 0f, maxValue = 1f;

        public SliderEvent onValueChanged { get { return changed; } }

        // Kept in minValue..maxValue (0..1); a new value raises onValueChanged with it.
        public float value
        {
            get { return current; }
            set
            {
                float v = Mathf.Clamp(value, minValue, maxValue);
                if (v == current) return;
                current = v;
                changed.Invoke(v);
            }
        }

        // A press or a drag sets the value from where the pointer is along the slider's width
        // (left to right), as Unity's does.
        public void OnPointerDown(PointerEventData eventData) { OnDrag(eventData); }
        public void OnDrag(PointerEventData eventData)
        {
            RectTransform rt = transform as RectTransform;
            float w = rt.sizeDelta.x * rt.lossyScale.x;
            value = Mathf.Lerp(minValue, maxValue, (eventData.position.x - rt.position.x + w / 2f) / w);
        }
    }

    public class InputField : MonoBehaviour
    {
        [Serializable] public class OnChangeEvent : UnityEvent<string> { }

        [NonSerialized] OnChangeEvent changed = new OnChangeEvent();
        string current = string.Empty;

        public OnChangeEvent onValueChanged { get { return changed; } }

        // A different text raises onValueChanged with it.
        public string text
        {
            get { return current; }
            set
            {
                string v = value ?? string.Empty;
                if (v == current) return;
                current = v;
                changed.Invoke(v);
            }
        }
    }
}
