// Stand-in for Unity's UI, event and event-system types, written for this project from what its
// scripts call. There is no UI layout here, so EventSystem.RaycastAll finds nothing. Not Unity's
// code.
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        private readonly List<UnityAction> listeners = new List<UnityAction>();

        public void AddListener(UnityAction call)
        {
            listeners.Add(call);
        }

        public void Invoke()
        {
            foreach (UnityAction call in listeners.ToArray())
            {
                call();
            }
        }
    }
}

namespace UnityEngine.UI
{
    public class Button : MonoBehaviour
    {
        public ButtonClickedEvent onClick = new ButtonClickedEvent();

        public class ButtonClickedEvent : UnityEvent
        {
        }
    }

    public class Image : MonoBehaviour
    {
        public Sprite sprite;
    }

    public class Text : MonoBehaviour
    {
        public string text = "";
    }

    public class Slider : MonoBehaviour
    {
        private float current;

        // Held within 0 to 1, the default range.
        public float value
        {
            get { return current; }
            // Unlike Unity's Slider, setting value here invokes no onValueChanged event; the
            // Scrollbar below is the same.
            set { current = Mathf.Clamp(value, 0, 1); }
        }
    }

    public class Scrollbar : MonoBehaviour
    {
        private float current;

        public float value
        {
            get { return current; }
            set { current = Mathf.Clamp(value, 0, 1); }
        }
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem : MonoBehaviour
    {
        public static EventSystem current { get; set; }

        public void RaycastAll(PointerEventData eventData, List<RaycastResult> raycastResults)
        {
            raycastResults.Clear();
        }
    }

    public class PointerEventData
    {
        public Vector2 position;
        public Vector2 pressPosition;

        /// <summary>
        /// The event system argument is ignored here, whereas Unity's PointerEventData keeps it.
        /// </summary>
        public PointerEventData(EventSystem eventSystem)
        {
        }
    }

    public struct RaycastResult
    {
    }
}
