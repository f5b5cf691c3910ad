// Stand-in for TextMesh Pro's text and input components: they keep their text, nothing is drawn.
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace TMPro
{
    public enum TextAlignmentOptions { TopLeft, Top, TopRight, Left, Center, Right, BottomLeft, Bottom, BottomRight, Midline }
    public class TMP_FontAsset : ScriptableObject { }

    public abstract class TMP_Text : MaskableGraphic
    {
        string current = "";
        public virtual string text { get { return current; } set { current = value ?? ""; } }
        public float fontSize { get; set; } = 36;
        public float preferredWidth { get { return current.Length * fontSize * 0.5f; } }
        public float preferredHeight { get { return fontSize; } }
        public void SetText(string t) { text = t; }
        /// <summary>TMP's SetText format: {0} or {0:N} with N decimals.</summary>
        static string Format(string format, params float[] args)
        {
            return System.Text.RegularExpressions.Regex.Replace(format, @"\{(\d)(?::(\d))?\}", m =>
            {
                var v = args[int.Parse(m.Groups[1].Value)];
                return m.Groups[2].Success ? v.ToString("F" + m.Groups[2].Value) : ((int)v == v ? ((int)v).ToString() : v.ToString());
            });
        }
    }
    public class TextMeshProUGUI : TMP_Text { }

    public class TMP_InputField : Selectable
    {
        public enum ContentType { Standard, Autocorrected, IntegerNumber, DecimalNumber, Alphanumeric, Name, EmailAddress, Password, Pin, Custom }
        [Serializable] public class OnChangeEvent : UnityEvent<string> { }
        [Serializable] public class SubmitEvent : UnityEvent<string> { }
        public OnChangeEvent onValueChanged = new OnChangeEvent();
        string current = "";
        public string text
        {
            get { return current; }
            set { var v = value ?? ""; if (characterLimit > 0 && v.Length > characterLimit) v = v.Substring(0, characterLimit); if (v == current) return; current = v; onValueChanged.Invoke(v); }
        }
        public int characterLimit { get; set; }
        public bool isFocused { get; private set; }
    }
}
