// Stands in for Unity's UI components and pointer events.
using System;
using System.Collections.Generic;

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Sprite sprite;
        public Color32 color = new Color32(255, 255, 255, 255);
    }

    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Button : Behaviour
    {
        public class ButtonClickedEvent
        {
            List<Action> listeners = new List<Action>();
            public void AddListener(Action call) { listeners.Add(call); }
            public void Invoke() { foreach (Action call in listeners.ToArray()) call(); }
        }

        public ButtonClickedEvent onClick = new ButtonClickedEvent();
        public Image image { get { return GetComponent<Image>(); } }
    }

    // The value is kept between minValue and maxValue.
    public class Slider : Behaviour
    {
        float v;
        public float minValue = 0f;
        public float maxValue = 1f;
        /// <summary>
        /// Unlike Unity, changing minValue or maxValue does not re-clamp v, and Math.Clamp throws
        /// when minValue exceeds maxValue, where Unity's Mathf.Clamp does not.
        /// </summary>
        public float value { get { return v; } set { v = Math.Clamp(value, minValue, maxValue); } }
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData { }

    public interface IPointerDownHandler
    {
        void OnPointerDown(PointerEventData eventData);
    }

    public interface IPointerUpHandler
    {
        void OnPointerUp(PointerEventData eventData);
    }
}
