// Stand-in for Unity's UI components (UnityEngine.UI) and event system: plain state holders whose events fire
// when their value changes or the host clicks them. Nothing is laid out or drawn.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.EventSystems
{
    public class UIBehaviour : MonoBehaviour { }
    public class BaseEventData { }
    public class PointerEventData : BaseEventData
    {
    }
    public class EventSystem : UIBehaviour
    {
        public int pixelDragThreshold { get; set; } = 10;
    }
    public class BaseRaycaster : UIBehaviour { }
}

namespace UnityEngine.UI
{
    public class Graphic : UIBehaviour
    {
        public virtual Color color { get; set; } = Color.white;
    }
    public class MaskableGraphic : Graphic { }
    public class Image : MaskableGraphic
    {
        public Sprite sprite { get; set; }
        /// <summary>
        /// overrideSprite is the same field as sprite here; in Unity setting it leaves sprite
        /// unchanged, and it is drawn in sprite's place until cleared.
        /// </summary>
        public Sprite overrideSprite { get { return sprite; } set { sprite = value; } }
        public float fillAmount { get; set; } = 1f;
    }
    public class Text : MaskableGraphic
    {
        public virtual string text { get; set; } = "";
        public int fontSize { get; set; } = 14;
    }
    public class Selectable : UIBehaviour
    {
        public bool interactable { get; set; } = true;
        public bool IsInteractable() { return interactable && isActiveAndEnabled; }
    }
    public class Button : Selectable
    {
    }
    public class Toggle : Selectable
    {
        [Serializable] public class ToggleEvent : UnityEvent<bool> { }
        public ToggleEvent onValueChanged = new ToggleEvent();
        ToggleGroup groupField;
        bool on;
        public ToggleGroup group
        {
            get { return groupField; }
            set { groupField?.Unregister(this); groupField = value; groupField?.Register(this); if (on) groupField?.NotifyOn(this); }
        }
        public bool isOn { get { return on; } set { Set(value, true); } }
        void Set(bool value, bool notify)
        {
            if (on == value) return;
            if (!value && groupField != null && !groupField.allowSwitchOff && groupField.ActiveToggles().All(t => t == this)) return;
            on = value;
            if (on) groupField?.NotifyOn(this);
            if (notify) onValueChanged.Invoke(on);
        }
        protected virtual void Awake() { if (groupField != null) groupField.Register(this); }
        public void OnPointerClick(PointerEventData eventData) { if (IsInteractable()) isOn = !isOn; }
    }
    public class ToggleGroup : UIBehaviour
    {
        readonly List<Toggle> toggles = new List<Toggle>();
        public bool allowSwitchOff { get; set; }
        internal void Register(Toggle t) { if (!toggles.Contains(t)) toggles.Add(t); }
        internal void Unregister(Toggle t) { toggles.Remove(t); }
        internal void NotifyOn(Toggle on) { foreach (var t in toggles.ToList()) if (t != on && t.isOn) { var keep = allowSwitchOff; allowSwitchOff = true; t.isOn = false; allowSwitchOff = keep; } }
        public IEnumerable<Toggle> ActiveToggles() { return toggles.Where(t => t.isOn); }
    }
    public class ScrollRect : UIBehaviour
    {
        [Serializable] public class ScrollRectEvent : UnityEvent<Vector2> { }
        public ScrollRectEvent onValueChanged = new ScrollRectEvent();
        public RectTransform content { get; set; }
        public RectTransform viewport { get; set; }
        public bool horizontal { get; set; } = true;
        public bool vertical { get; set; } = true;
        /// <summary>
        /// Nothing scrolls or changes velocity here; Unity's ScrollRect updates it while dragging
        /// and lets it decay with inertia.
        /// </summary>
        public Vector2 velocity { get; set; }
        public void StopMovement() { velocity = Vector2.zero; }
    }
    public class GraphicRaycaster : BaseRaycaster { }

    public interface ILayoutElement { }
    public class LayoutElement : UIBehaviour, ILayoutElement
    {
        public float minWidth { get; set; } = -1;
        public float minHeight { get; set; } = -1;
        public float preferredWidth { get; set; } = -1;
        public float preferredHeight { get; set; } = -1;
    }
    public abstract class LayoutGroup : UIBehaviour
    {
        public RectOffset padding { get; set; } = new RectOffset();
    }
    public class GridLayoutGroup : LayoutGroup
    {
        public enum Constraint { Flexible, FixedColumnCount, FixedRowCount }
        public Vector2 cellSize { get; set; } = new Vector2(100, 100);
        public Vector2 spacing { get; set; }
        public Constraint constraint { get; set; }
        public int constraintCount { get; set; } = 2;
    }
}

namespace UnityEngine
{
    public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }
    [Serializable]
    public class RectOffset
    {
        public int left, right, top, bottom;
        public RectOffset() { }
    }
}
