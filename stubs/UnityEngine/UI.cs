// Stand-in for the Unity engine's UI and event system (not Unity itself): widgets that keep their
// state; the host presses buttons.
namespace UnityEngine.UI
{
    public sealed class Image : Behaviour
    {
        RectTransform rect;
        public Sprite overrideSprite;
        public RectTransform rectTransform { get { return rect ?? (rect = new RectTransform()); } }
    }

    public sealed class Text : Behaviour
    {
        public string text = "";
        public bool resizeTextForBestFit;
        public HorizontalWrapMode horizontalOverflow;
    }

    public sealed class Button : Behaviour
    {
        public bool interactable = true;
    }

    public sealed class Slider : Behaviour
    {
        public float value;
    }
}

namespace UnityEngine.EventSystems
{
    public class BaseEventData
    {
        public GameObject selectedObject;
    }
}
