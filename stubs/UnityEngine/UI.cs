// Stand-in for Unity's UI (UnityEngine.UI: Text, Image, Sprite, Scrollbar, ScrollRect) and its
// event interfaces (UnityEngine.EventSystems). Not Unity: plain components that keep their values;
// the host delivers pointer events by calling the handlers.
using StandIn;

namespace UnityEngine
{
    /// <summary>An image asset; here only its name.</summary>
    public class Sprite : Object
    {
        public Sprite(string name) => this.name = name;
    }
}

namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color { get; set; } = new Color(50 / 255f, 50 / 255f, 50 / 255f);
    }

    /// <summary>Preferred sizes come from the text's length: 14 units a character, 16 a line.</summary>
    public class Text : Graphic
    {
        public string text { get; set; } = "";
        public float preferredWidth => 14f * text.Length;
        public float preferredHeight => 16f * (text.Split('\n').Length);
        public override string ToString() => "Text \"" + text + "\" " + color + (enabled ? "" : " (disabled)");
    }

    public class Image : Graphic
    {
        public Sprite sprite { get; set; }
        public override string ToString() => "Image " + (sprite is null ? "(none)" : sprite.name);
    }

    public class Scrollbar : Behaviour
    {
        public float value { get; set; }
        public override string ToString() => "Scrollbar " + value;
    }

    public class ScrollRect : Behaviour
    {
        public RectTransform content { get; set; }
        public override string ToString() => "ScrollRect content " + (content ? content.name : "(none)");
    }
}

namespace UnityEngine.EventSystems
{
    public class BaseEventData { }

    public class PointerEventData : BaseEventData
    {
        public enum InputButton { Left, Right, Middle }
        public InputButton button { get; set; }
    }

    public interface IEventSystemHandler { }
    public interface IPointerEnterHandler : IEventSystemHandler { void OnPointerEnter(PointerEventData eventData); }
    public interface IPointerExitHandler : IEventSystemHandler { void OnPointerExit(PointerEventData eventData); }
    public interface IPointerClickHandler : IEventSystemHandler { void OnPointerClick(PointerEventData eventData); }
    public interface IPointerDownHandler : IEventSystemHandler { void OnPointerDown(PointerEventData eventData); }
    public interface IPointerUpHandler : IEventSystemHandler { void OnPointerUp(PointerEventData eventData); }
    public interface ISelectHandler : IEventSystemHandler { void OnSelect(BaseEventData eventData); }
    public interface IUpdateSelectedHandler : IEventSystemHandler { void OnUpdateSelected(BaseEventData eventData); }
}
