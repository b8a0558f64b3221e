// Stand-in for the Unity engine's uGUI (UnityEngine.UI): text, images and controls. Each keeps its
// value; nothing is drawn. (Their listeners were wired in scenes that are not shipped, and no code
// adds any, so the controls carry no events.)
namespace UnityEngine.UI
{
    public class Text : MaskableGraphic
    {
        [SerializeField] string m_Text = "";
        public virtual string text { get { return m_Text; } set { m_Text = value ?? ""; } }
    }

    public class Image : MaskableGraphic { }

    public class RawImage : MaskableGraphic
    {
        [field: SerializeField] public Texture texture { get; set; }
    }

    public class Button : Selectable { }

    public class Toggle : Selectable
    {
        [field: SerializeField] public bool isOn { get; set; }
    }

    public class Slider : Selectable
    {
        [SerializeField] float m_Value;
        [field: SerializeField] public float minValue { get; set; }
        [field: SerializeField] public float maxValue { get; set; } = 1f;
        public float value { get { return m_Value; } set { m_Value = Mathf.Clamp(value, minValue, maxValue); } }
    }

    public class InputField : Selectable
    {
        [SerializeField] string m_Text = "";
        public string text { get { return m_Text; } set { m_Text = value ?? ""; } }
    }

    public class Dropdown : Selectable
    {
        [field: SerializeField] public int value { get; set; }
    }
}
