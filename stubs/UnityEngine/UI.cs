// Stand-in for the Unity engine's UnityEngine.UI: Text, Image, Slider, Toggle and Button keep their values; a
// slider's or toggle's change and a button's click call the listeners wired to them.
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color = Color.white;
    }

    public class Text : Graphic
    {
        public string text;
        public int fontSize = 14;
        internal override void CopyFrom(Component original, System.Func<object, object> map)
        {
            base.CopyFrom(original, map);
            text = ((Text)original).text;
            color = ((Text)original).color;
        }
    }

    public class Image : Graphic
    {
        public Sprite sprite;
        internal override void CopyFrom(Component original, System.Func<object, object> map)
        {
            base.CopyFrom(original, map);
            sprite = ((Image)original).sprite;
            color = ((Image)original).color;
        }
    }

    public class Button : Behaviour
    {
        public readonly UnityEvent onClick = new UnityEvent();
    }

    public class Slider : Behaviour
    {
        float current;
        public readonly UnityEvent<float> onValueChanged = new UnityEvent<float>();
        public float value
        {
            get => current;
            set
            {
                // Clamped to 0..1 in this stub, whereas Unity's Slider clamps to its minValue and
                // maxValue, which default to 0 and 1.
                float v = Mathf.Clamp01(value);
                if (v == current) return;
                current = v;
                onValueChanged.Invoke(v);
            }
        }
    }

    public class Toggle : Behaviour
    {
        bool on = true;
        public readonly UnityEvent<bool> onValueChanged = new UnityEvent<bool>();
        public bool isOn
        {
            get => on;
            set
            {
                if (value == on) return;
                on = value;
                onValueChanged.Invoke(value);
            }
        }
    }
}
