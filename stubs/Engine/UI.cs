// Stand-in for the engine's uGUI (UnityEngine.UI), UnityEngine.EventSystems, TextMeshPro (TMPro), Vector Graphics
// (Unity.VectorGraphics.SVGImage) and the Simple Scroll Snap namespace (not the real packages): components keep their
// state (text, sprite, colour, isOn, value, interactable) and run their events; nothing is drawn. Pointer events
// reach them through EngineHost.Click, the way the event system delivers them.
using System;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.EventSystems
{
    public interface IEventSystemHandler { }
    public interface IPointerClickHandler : IEventSystemHandler { void OnPointerClick(PointerEventData eventData); }
    public interface IPointerDownHandler : IEventSystemHandler { void OnPointerDown(PointerEventData eventData); }
    public interface IPointerUpHandler : IEventSystemHandler { void OnPointerUp(PointerEventData eventData); }
    public interface IPointerEnterHandler : IEventSystemHandler { void OnPointerEnter(PointerEventData eventData); }
    public interface IPointerExitHandler : IEventSystemHandler { void OnPointerExit(PointerEventData eventData); }
    public interface IBeginDragHandler : IEventSystemHandler { void OnBeginDrag(PointerEventData eventData); }
    public interface IDragHandler : IEventSystemHandler { void OnDrag(PointerEventData eventData); }
    public interface IEndDragHandler : IEventSystemHandler { void OnEndDrag(PointerEventData eventData); }

    public class BaseEventData { }

    public class PointerEventData : BaseEventData
    {
        public Vector2 position { get; set; }
        public Vector2 delta { get; set; }
    }

    public abstract class UIBehaviour : MonoBehaviour { }

    public enum EventTriggerType { PointerEnter = 0, PointerExit = 1, PointerDown = 2, PointerUp = 3, PointerClick = 4 }

    /// <summary>Runs the callbacks of its entries for the pointer events it receives.</summary>
    public class EventTrigger : MonoBehaviour, IPointerClickHandler, IPointerDownHandler, IPointerUpHandler, IPointerEnterHandler, IPointerExitHandler
    {
        [Serializable] public class TriggerEvent : UnityEvent<BaseEventData> { }

        [Serializable]
        public class Entry
        {
            public EventTriggerType eventID = EventTriggerType.PointerClick;
            public TriggerEvent callback = new TriggerEvent();
        }

        [SerializeField] internal List<Entry> _triggers = new List<Entry>();
        public List<Entry> triggers { get => _triggers; set => _triggers = value; }

        void Execute(EventTriggerType id, BaseEventData data)
        {
            foreach (var e in _triggers.ToArray()) if (e.eventID == id) e.callback?.Invoke(data);
        }
        public void OnPointerClick(PointerEventData eventData) => Execute(EventTriggerType.PointerClick, eventData);
        public void OnPointerDown(PointerEventData eventData) => Execute(EventTriggerType.PointerDown, eventData);
        public void OnPointerUp(PointerEventData eventData) => Execute(EventTriggerType.PointerUp, eventData);
        public void OnPointerEnter(PointerEventData eventData) => Execute(EventTriggerType.PointerEnter, eventData);
        public void OnPointerExit(PointerEventData eventData) => Execute(EventTriggerType.PointerExit, eventData);
    }
}

namespace UnityEngine.UI
{
    public abstract class Graphic : UIBehaviour
    {
        [SerializeField] internal Color _color = Color.white;
        public virtual Color color { get => _color; set => _color = value; }
        public RectTransform rectTransform => transform as RectTransform;
        public virtual void SetNativeSize() { }
    }

    public abstract class MaskableGraphic : Graphic { }

    public class Image : MaskableGraphic
    {
        [SerializeField] internal Sprite _sprite;
        [SerializeField] internal float _fillAmount = 1;
        public Sprite sprite { get => _sprite; set => _sprite = value; }
        public float fillAmount { get => _fillAmount; set => _fillAmount = Mathf.Clamp01(value); }
        public override void SetNativeSize()
        {
            // Unlike Unity's Image, which divides the sprite rect by its pixels per unit, this
            // stub sizes the rect to the sprite rect as it stands.
            if (_sprite != null && rectTransform != null) rectTransform.sizeDelta = new Vector2(_sprite.rect.width, _sprite.rect.height);
        }
    }

    public class RawImage : MaskableGraphic
    {
        [SerializeField] internal Texture _texture;
        public Texture texture { get => _texture; set => _texture = value; }
    }

    public class Selectable : UIBehaviour, IPointerDownHandler, IPointerUpHandler
    {
        [SerializeField] internal bool _interactable = true;
        [SerializeField] internal Image _image;
        public bool interactable { get => _interactable; set => _interactable = value; }
        /// <summary>The target graphic: the set one, else the Image on this object (made if missing, as the editor makes one).</summary>
        public Image image
        {
            // Unlike Unity, whose image is the target graphic cast to Image (null when there is
            // none), this stub falls back to the object's Image and adds one when it is missing.
            get => _image != null ? _image : (_image = gameObject.GetComponent<Image>() ?? gameObject.AddComponent<Image>());
            set => _image = value;
        }
        /// <summary>
        /// Unlike Unity, which also honours enclosing CanvasGroups, this stub reads only the flag.
        /// </summary>
        public bool IsInteractable() => _interactable;
        // A selectable takes the press (its visual state), so a press handler further up does not get it.
        public virtual void OnPointerDown(PointerEventData eventData) { }
        public virtual void OnPointerUp(PointerEventData eventData) { }
    }

    public class Button : Selectable, IPointerClickHandler
    {
        [Serializable] public class ButtonClickedEvent : UnityEvent { }

        [SerializeField] internal ButtonClickedEvent _onClick = new ButtonClickedEvent();
        public ButtonClickedEvent onClick { get => _onClick; set => _onClick = value; }

        public virtual void OnPointerClick(PointerEventData eventData)
        {
            // Unity's button reacts only to the left mouse button; this stub ignores eventData and
            // fires on any click.
            if (isActiveAndEnabled && interactable) _onClick.Invoke();
        }
    }

    /// <summary>A toggle of the group turning on turns its other enabled toggles off first (so the chosen one's
    /// event comes last); one that is on stays on when clicked.</summary>
    public class ToggleGroup : UIBehaviour
    {
        internal readonly List<Toggle> toggles = new List<Toggle>();
    }

    public class Toggle : Selectable, IPointerClickHandler
    {
        [Serializable] public class ToggleEvent : UnityEvent<bool> { }

        [SerializeField] internal bool _isOn;
        [SerializeField] internal ToggleGroup _group;
        public ToggleEvent onValueChanged = new ToggleEvent();

        public bool isOn
        {
            get => _isOn;
            set
            {
                if (_isOn == value) return;
                _isOn = value;
                if (value && _group != null) foreach (var t in _group.toggles.ToArray()) if (t != this) t.isOn = false;
                onValueChanged.Invoke(value);
            }
        }
        /// <summary>
        /// Unity's SetIsOnWithoutNotify still turns the group's other toggles off, only without
        /// callbacks; this stub sets the field alone, so the others stay on.
        /// </summary>
        public void SetIsOnWithoutNotify(bool value) => _isOn = value;

        void OnEnable() { if (_group != null) _group.toggles.Add(this); }
        void OnDisable() { if (_group != null) _group.toggles.Remove(this); }

        public virtual void OnPointerClick(PointerEventData eventData)
        {
            if (isActiveAndEnabled && interactable && !(isOn && _group != null)) isOn = !isOn;
        }
    }

    public class Slider : Selectable
    {
        [Serializable] public class SliderEvent : UnityEvent<float> { }

        [SerializeField] internal float _minValue, _maxValue = 1, _value;
        [SerializeField] internal SliderEvent _onValueChanged = new SliderEvent();
        /// <summary>
        /// Unlike Unity's Slider, whose min and max setters re-clamp the current value, these
        /// setters leave value untouched; the stub also has no whole-number rounding.
        /// </summary>
        public float minValue { get => _minValue; set => _minValue = value; }
        public float maxValue { get => _maxValue; set => _maxValue = value; }
        public SliderEvent onValueChanged { get => _onValueChanged; set => _onValueChanged = value; }
        public float value
        {
            get => _value;
            set
            {
                var v = Mathf.Clamp(value, _minValue, _maxValue);
                if (v == _value) return;
                _value = v;
                _onValueChanged.Invoke(v);
            }
        }
        public void SetValueWithoutNotify(float v) => _value = Mathf.Clamp(v, _minValue, _maxValue);
    }
}

namespace TMPro
{
    using UnityEngine;
    using UnityEngine.UI;

    [Flags] public enum FontStyles { Normal = 0, Bold = 1, Italic = 2, Underline = 4, LowerCase = 8, UpperCase = 16, SmallCaps = 32, Strikethrough = 64 }

    /// <summary>Concrete here (abstract in the package) so data and the fill rule can make one.</summary>
    public class TMP_Text : MaskableGraphic
    {
        [SerializeField] internal string _text = "";
        [SerializeField] internal float _fontSize = 36;
        [SerializeField] internal FontStyles _fontStyle;
        public virtual string text { get => _text; set => _text = value; }
        public float fontSize { get => _fontSize; set => _fontSize = value; }
        public FontStyles fontStyle { get => _fontStyle; set => _fontStyle = value; }

        // A rough single-font estimate: half an em per character, 1.2 em per line.
        public float preferredWidth
        {
            get { float w = 0; foreach (var l in (_text ?? "").Split('\n')) w = Math.Max(w, l.Length * _fontSize * 0.5f); return w; }
        }
        public float preferredHeight => (_text ?? "").Split('\n').Length * _fontSize * 1.2f;
    }

    public class TextMeshProUGUI : TMP_Text { }

    public class TMP_InputField : Selectable
    {
        [Serializable] public class OnChangeEvent : UnityEvent<string> { }

        [SerializeField] internal string _text = "";
        [SerializeField] internal OnChangeEvent _onValueChanged = new OnChangeEvent();
        public OnChangeEvent onValueChanged { get => _onValueChanged; set => _onValueChanged = value; }
        public string text
        {
            get => _text;
            set { var v = value ?? ""; if (v == _text) return; _text = v; _onValueChanged.Invoke(v); }
        }
    }

    public class TMP_Dropdown : Selectable
    {
        [Serializable] public class DropdownEvent : UnityEvent<int> { }

        [SerializeField] internal int _value;
        [SerializeField] internal DropdownEvent _onValueChanged = new DropdownEvent();
        public DropdownEvent onValueChanged { get => _onValueChanged; set => _onValueChanged = value; }
        public int value
        {
            get => _value;
            // Unity's dropdown clamps the value to its option range and ignores it when it has no
            // options; this stub has no options and stores any int.
            set { if (value == _value) return; _value = value; _onValueChanged.Invoke(value); }
        }
    }
}

namespace Unity.VectorGraphics
{
    using UnityEngine;
    using UnityEngine.UI;

    public class SVGImage : MaskableGraphic
    {
        [SerializeField] internal Sprite _sprite;
        public Sprite sprite { get => _sprite; set => _sprite = value; }
    }
}

namespace DanielLochner.Assets.SimpleScrollSnap
{
    // Stand-in: src only imports this namespace (InteractionSwitcher.cs); nothing in it is called.
    public class SimpleScrollSnap : UnityEngine.MonoBehaviour { }
}
