// Stand-in for Unity's UI (UnityEngine.UI), UnityEvent (UnityEngine.Events) and the drag and pointer
// interfaces of UnityEngine.EventSystems. It is not Unity: a plain replacement written from the
// callers in src/; nothing is drawn.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);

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
        public void RemoveListener(UnityAction call) { listeners.Remove(call); }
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

    public class UnityEvent<T0> : UnityEventBase
    {
        readonly List<UnityAction<T0>> listeners = new List<UnityAction<T0>>();
        public void AddListener(UnityAction<T0> call) { listeners.Add(call); }
        public void RemoveListener(UnityAction<T0> call) { listeners.Remove(call); }
        public void RemoveAllListeners() { listeners.Clear(); }
        public void Invoke(T0 arg0)
        {
            foreach (UnityAction<T0> a in listeners.ToArray())
            {
                try { a(arg0); }
                catch (Exception e) { Debug.LogException(e); }
            }
        }
        internal override UnityEventBase CloneWith(Dictionary<Object, Object> map)
        {
            var copy = (UnityEvent<T0>)Activator.CreateInstance(GetType(), true);
            foreach (UnityAction<T0> a in listeners) copy.listeners.Add(Rebind(a, map));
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
        public Vector2 pressPosition;
        public Vector2 delta;
        public PointerEventData(EventSystem eventSystem) : base(eventSystem) { }
    }

    /// <summary>The scene's input dispatcher; the pointer is over no UI unless the host says so.</summary>
    public class EventSystem : UIBehaviour
    {
        public static EventSystem current { get; set; }
        internal bool pointerOverUI;
        void Awake() { current = this; }
        public bool IsPointerOverGameObject() { return pointerOverUI; }
    }

    public interface IEventSystemHandler { }
    public interface IBeginDragHandler : IEventSystemHandler { void OnBeginDrag(PointerEventData eventData); }
    public interface IDragHandler : IEventSystemHandler { void OnDrag(PointerEventData eventData); }
    public interface IEndDragHandler : IEventSystemHandler { void OnEndDrag(PointerEventData eventData); }
    public interface IPointerDownHandler : IEventSystemHandler { void OnPointerDown(PointerEventData eventData); }
    public interface IPointerUpHandler : IEventSystemHandler { void OnPointerUp(PointerEventData eventData); }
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
        public bool raycastTarget = true;
    }

    public class MaskableGraphic : Graphic { }

    public class Text : MaskableGraphic
    {
        public string text = "";
        public int fontSize = 14;
    }

    public class Image : MaskableGraphic
    {
        public enum FillMethod { Horizontal, Vertical, Radial90, Radial180, Radial360 }
        public enum Type { Simple, Sliced, Tiled, Filled }
        public Sprite sprite;
        public Type type;
        public FillMethod fillMethod;
        float fill = 1f;
        public float fillAmount { get { return fill; } set { fill = Mathf.Clamp01(value); } }
    }

    public class RawImage : MaskableGraphic { }

    /// <summary>A UI element that can be made non-interactable.</summary>
    public class Selectable : UIBehaviour
    {
        public bool interactable = true;
        public Graphic targetGraphic;
        public Image image { get { return targetGraphic as Image; } set { targetGraphic = value; } }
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

    /// <summary>A slider whose value stays between minValue and maxValue.</summary>
    public class Slider : Selectable
    {
        public class SliderEvent : UnityEvent<float> { }
        public SliderEvent onValueChanged = new SliderEvent();
        public bool wholeNumbers;
        float min, max = 1f, current;
        public float minValue { get { return min; } set { min = value; Set(current); } }
        public float maxValue { get { return max; } set { max = value; Set(current); } }
        public float value { get { return current; } set { Set(value); } }
        public float normalizedValue { get { return max == min ? 0f : (current - min) / (max - min); } }

        void Set(float v)
        {
            v = Mathf.Clamp(v, min, max);
            if (wholeNumbers) v = Mathf.Round(v);
            if (v == current) return;
            current = v;
            onValueChanged.Invoke(v);
        }
    }

    public class Toggle : Selectable
    {
        public bool isOn;
    }

    public class ScrollRect : UIBehaviour
    {
        public RectTransform content;
        public Vector2 normalizedPosition;
    }

    public class Outline : UIBehaviour
    {
        public Color effectColor;
    }
}

namespace UnityEngine
{
    public enum RenderMode { ScreenSpaceOverlay, ScreenSpaceCamera, WorldSpace }

    public class Canvas : Behaviour
    {
        public RenderMode renderMode;
        public int sortingOrder;
    }

    public class CanvasGroup : Behaviour
    {
        public float alpha = 1f;
        public bool interactable = true;
        public bool blocksRaycasts = true;
    }
}
