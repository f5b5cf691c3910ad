// Stand-in for TextMesh Pro's text and input components: they keep their text, nothing is drawn.
using System;
using UnityEngine.Events;
using UnityEngine.UI;

namespace TMPro
{
    public abstract class TMP_Text : MaskableGraphic
    {
        string current = "";
        public virtual string text { get { return current; } set { current = value ?? ""; } }
        public float fontSize { get; set; } = 36;
        public float preferredWidth { get { return current.Length * fontSize * 0.5f; } }
        public float preferredHeight { get { return fontSize; } }
        public void SetText(string t) { text = t; }
    }
    public class TextMeshProUGUI : TMP_Text { }

    public class TMP_InputField : Selectable
    {
        [Serializable] public class OnChangeEvent : UnityEvent<string> { }
        public OnChangeEvent onValueChanged = new OnChangeEvent();
        string current = "";
        public string text
        {
            get { return current; }
            set { var v = value ?? ""; if (characterLimit > 0 && v.Length > characterLimit) v = v.Substring(0, characterLimit); if (v == current) return; current = v; onValueChanged.Invoke(v); }
        }
        public int characterLimit { get; set; }
    }
}
