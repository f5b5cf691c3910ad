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
        public TextAlignmentOptions alignment { get; set; }
        public TMP_FontAsset font { get; set; }
        public float preferredWidth { get { return current.Length * fontSize * 0.5f; } }
        public float preferredHeight { get { return fontSize; } }
        public Vector2 GetPreferredValues() { return new Vector2(preferredWidth, preferredHeight); }
        public Vector2 GetPreferredValues(string t) { return new Vector2((t ?? "").Length * fontSize * 0.5f, fontSize); }
        public void SetText(string t) { text = t; }
        public void SetText(string format, float arg0) { text = Format(format, arg0); }
        public void SetText(string format, float arg0, float arg1) { text = Format(format, arg0, arg1); }
        public void SetText(string format, float arg0, float arg1, float arg2) { text = Format(format, arg0, arg1, arg2); }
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
    public class TextMeshPro : TMP_Text { }

    public class TMP_InputField : Selectable
    {
        public enum ContentType { Standard, Autocorrected, IntegerNumber, DecimalNumber, Alphanumeric, Name, EmailAddress, Password, Pin, Custom }
        [Serializable] public class OnChangeEvent : UnityEvent<string> { }
        [Serializable] public class SubmitEvent : UnityEvent<string> { }
        public OnChangeEvent onValueChanged = new OnChangeEvent();
        public SubmitEvent onEndEdit = new SubmitEvent();
        string current = "";
        public string text
        {
            get { return current; }
            set { var v = value ?? ""; if (characterLimit > 0 && v.Length > characterLimit) v = v.Substring(0, characterLimit); if (v == current) return; current = v; onValueChanged.Invoke(v); }
        }
        public int characterLimit { get; set; }
        public ContentType contentType { get; set; }
        public Graphic placeholder { get; set; }
        public TMP_Text textComponent { get; set; }
        public bool isFocused { get; private set; }
        public void ActivateInputField() { isFocused = true; }
        public void DeactivateInputField() { isFocused = false; }
    }
}
