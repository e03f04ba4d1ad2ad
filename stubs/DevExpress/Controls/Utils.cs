// Stand-in for DevExpress (not served): DevExpress.Utils and DevExpress.Data value types, appearance and format objects shared by controls and reports.
using System;
using System.Drawing;
namespace DevExpress.Utils
{
    public struct PointFloat
    {
        public PointFloat(float x, float y) { X = x; Y = y; }
        public float X { get; set; }
        public float Y { get; set; }
    }
    public enum DefaultBoolean { True, False, Default }
    public enum HorzAlignment { Default, Near, Center, Far }
    public enum VertAlignment { Default, Top, Center, Bottom }
    public enum WordWrap { Default, Wrap, NoWrap }
    public enum FormatType { None, Numeric, DateTime, Custom }
    public static class DeserializationSettings { public static void InvokeTrusted(Action a) => a(); }
    public class FormatInfo
    {
        public string FormatString { get; set; } = "";
        public FormatType FormatType { get; set; }
        public string GetDisplayText(object v)
        {
            if (v == null || v is DBNull) return "";
            if (FormatType != FormatType.None && FormatString != "" && v is IFormattable f) return FormatString.Contains("{") ? string.Format(FormatString, v) : f.ToString(FormatString, null);
            return v.ToString();
        }
    }
    public class AppearanceOptions
    {
        public bool UseBackColor { get; set; }
        public bool UseForeColor { get; set; }
        public bool UseFont { get; set; }
        public bool UseBorderColor { get; set; }
        public bool UseTextOptions { get; set; }
        public bool UseImage { get; set; }
    }
    public class TextOptions
    {
        public HorzAlignment HAlignment { get; set; }
        public VertAlignment VAlignment { get; set; }
        public WordWrap WordWrap { get; set; }
    }
    public class AppearanceObject
    {
        public event EventHandler Changed;
        Color back, fore, border; Font font;
        public Color BackColor { get => back; set { back = value; Options.UseBackColor = true; Changed?.Invoke(this, EventArgs.Empty); } }
        public Color BackColor2 { get; set; }
        public Color ForeColor { get => fore; set { fore = value; Options.UseForeColor = true; Changed?.Invoke(this, EventArgs.Empty); } }
        public Color BorderColor { get => border; set { border = value; Options.UseBorderColor = true; } }
        public Font Font { get => font; set { font = value; Options.UseFont = true; Changed?.Invoke(this, EventArgs.Empty); } }
        public FontStyle FontStyleDelta { get; set; }
        public AppearanceOptions Options { get; } = new AppearanceOptions();
        public TextOptions TextOptions { get; } = new TextOptions();
        public void Reset() { back = fore = border = Color.Empty; font = null; Changed?.Invoke(this, EventArgs.Empty); }
    }
}
