// Stand-in for Unity's UI (UnityEngine.UI), UnityEvent (UnityEngine.Events) and the drag and pointer
// interfaces of UnityEngine.EventSystems. It is not Unity: a plain replacement written from the
// callers in src/; nothing is drawn.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    /// <summary>Common base of the events, so Instantiate can copy their listeners.</summary>
    public abstract class UnityEventBase
    {
        internal abstract UnityEventBase CloneWith(Dictionary<Object, Object> map);

        /// <summary>A listener bound to an object of the cloned hierarchy is bound to its clone.</summary>
        internal static D Rebind<D>(D listener, Dictionary<Object, Object> map) where D : Delegate
        {
            if (listener.Target is Object target && map.TryGetValue(target, out Object clone))
                return (D)Delegate.CreateDelegate(typeof(D), clone, listener.Method);
            return listener;
        }
    }

    /// <summary>A list of callbacks raised by Invoke, as wired in the inspector or by AddListener.</summary>
    public class UnityEvent : UnityEventBase
    {
        readonly List<UnityAction> listeners = new List<UnityAction>();
        public void AddListener(UnityAction call) { listeners.Add(call); }
        public void RemoveAllListeners() { listeners.Clear(); }
        public void Invoke()
        {
            foreach (UnityAction a in listeners.ToArray())
            {
                try { a(); }
                catch (Exception e) { Debug.LogException(e); }
            }
        }
        internal override UnityEventBase CloneWith(Dictionary<Object, Object> map)
        {
            var copy = (UnityEvent)Activator.CreateInstance(GetType(), true);
            foreach (UnityAction a in listeners) copy.listeners.Add(Rebind(a, map));
            return copy;
        }
    }
}

namespace UnityEngine.EventSystems
{
    public class UIBehaviour : MonoBehaviour { }

    public class BaseEventData
    {
        public BaseEventData(EventSystem eventSystem) { }
    }

    /// <summary>Where the pointer is and how it moved.</summary>
    public class PointerEventData : BaseEventData
    {
        public Vector2 position;
        public PointerEventData(EventSystem eventSystem) : base(eventSystem) { }
    }

    /// <summary>The scene's input dispatcher; IsPointerOverGameObject answers false: the pointer is over no UI.</summary>
    public class EventSystem : UIBehaviour
    {
        public static EventSystem current { get; set; }
        void Awake() { current = this; }
        public bool IsPointerOverGameObject() { return false; }
    }

    public interface IEventSystemHandler { }
    public interface IBeginDragHandler : IEventSystemHandler { void OnBeginDrag(PointerEventData eventData); }
    public interface IDragHandler : IEventSystemHandler { void OnDrag(PointerEventData eventData); }
    public interface IEndDragHandler : IEventSystemHandler { void OnEndDrag(PointerEventData eventData); }
    public interface IPointerClickHandler : IEventSystemHandler { void OnPointerClick(PointerEventData eventData); }
}

namespace UnityEngine.UI
{
    using UnityEngine.Events;
    using UnityEngine.EventSystems;

    /// <summary>A visible UI element with a colour.</summary>
    public class Graphic : UIBehaviour
    {
        public Color color = Color.white;
    }

    public class MaskableGraphic : Graphic { }

    public class Text : MaskableGraphic
    {
        public string text = "";
    }

    public class Image : MaskableGraphic
    {
        public Sprite sprite;
    }

    /// <summary>A UI element that can be made non-interactable.</summary>
    public class Selectable : UIBehaviour
    {
        public bool interactable = true;
    }

    /// <summary>A button: a click raises onClick when it is active and interactable.</summary>
    public class Button : Selectable, IPointerClickHandler
    {
        public class ButtonClickedEvent : UnityEvent { }
        public ButtonClickedEvent onClick = new ButtonClickedEvent();
        public void OnPointerClick(PointerEventData eventData)
        {
            if (isActiveAndEnabled && interactable) onClick.Invoke();
        }
    }

    /// <summary>A slider whose value stays between 0 and maxValue.</summary>
    public class Slider : Selectable
    {
        float max = 1f, current;
        public float maxValue { get { return max; } set { max = value; Set(current); } }
        public float value { get { return current; } set { Set(value); } }

        void Set(float v) { current = Mathf.Clamp(v, 0f, max); }
    }

    public class ScrollRect : UIBehaviour
    {
        public RectTransform content;
    }
}

namespace UnityEngine
{
    public class Canvas : Behaviour { }

    public class CanvasGroup : Behaviour
    {
        public float alpha = 1f;
    }
}
