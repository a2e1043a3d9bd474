// Stand-in for Unity's UI library (UnityEngine.UI). Unity is not on this machine: nothing is
// drawn; the components only keep the values the scripts set, and Host.Screen() prints them.
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color = Color.white;
    }

    public class Text : Graphic
    {
        public string text = string.Empty;
    }

    public class Image : Graphic
    {
        public Sprite sprite;
        public Sprite overrideSprite;
    }

    public class RawImage : Graphic
    {
        public Texture texture;
    }

    public class Selectable : Behaviour
    {
        public bool interactable = true;
    }

    public class Button : Selectable
    {
        public class ButtonClickedEvent : UnityEvent
        {
        }

        public ButtonClickedEvent onClick = new ButtonClickedEvent();
    }

    public class Slider : Selectable
    {
        public float value;
    }

    public class GridLayoutGroup : Behaviour
    {
        public Vector2 cellSize;
        public Vector2 spacing;
        public int constraintCount;
    }
}
