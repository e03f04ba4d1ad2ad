// Stand-in for DevExpress (not served): DevExpress.Utils and DevExpress.Data value types, appearance and format objects shared by controls and reports.
using System;
using System.Drawing;
namespace DevExpress.Utils
{
    /// <summary>
    /// Holds plain value, appearance and drawing types that mostly keep whatever is assigned, and
    /// GraphicsCache passes drawing straight to the wrapped Graphics.
    /// </summary>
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
    public class DXMouseEventArgs : System.Windows.Forms.MouseEventArgs
    {
        public DXMouseEventArgs(System.Windows.Forms.MouseEventArgs e) : base(e.Button, e.Clicks, e.X, e.Y, e.Delta) { }
        public bool Handled { get; set; }
        public static DXMouseEventArgs GetMouseArgs(System.Windows.Forms.MouseEventArgs e) => e as DXMouseEventArgs ?? new DXMouseEventArgs(e);
    }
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
namespace DevExpress.Utils.Svg
{
    public class SvgImage
    {
        /// <summary>
        /// The stream is never read and an empty image is returned, unlike DevExpress, which parses
        /// the SVG.
        /// </summary>
        public static SvgImage FromStream(System.IO.Stream s) => new SvgImage();
    }
}
namespace DevExpress.Utils.Win
{
    public interface IPopupControl { System.Windows.Forms.Form PopupWindow { get; } }
}
namespace DevExpress.Utils.Paint
{
    public class XPaint { }
}
namespace DevExpress.Utils.Drawing
{
    public enum ObjectState { Normal = 0, Hot = 1, Pressed = 2, Disabled = 4, Selected = 8 }
    public class GraphicsCache : IDisposable
    {
        public GraphicsCache(Graphics g) { Graphics = g; }
        public GraphicsCache(System.Windows.Forms.PaintEventArgs e) : this(e.Graphics) { }
        public Graphics Graphics { get; }
        public DevExpress.Utils.Paint.XPaint Paint { get; set; }
        public void FillRectangle(Brush b, Rectangle r) => Graphics.FillRectangle(b, r);
        public void FillRectangle(Color c, Rectangle r) { using (var b = new SolidBrush(c)) Graphics.FillRectangle(b, r); }
        public void DrawRectangle(Pen p, Rectangle r) => Graphics.DrawRectangle(p, r);
        public void DrawString(string s, Font f, Brush b, Rectangle r, StringFormat sf) => Graphics.DrawString(s, f, b, r, sf);
        /// <summary>
        /// Each call creates a new brush that the cache never frees, and Dispose does nothing,
        /// unlike DevExpress, where the cache owns and reuses its brushes.
        /// </summary>
        public Brush GetSolidBrush(Color c) => new SolidBrush(c);
        public void Dispose() { }
    }
    public class ObjectInfoArgs
    {
        public ObjectInfoArgs() { }
        public ObjectInfoArgs(GraphicsCache cache, Rectangle bounds) { Cache = cache; Bounds = bounds; }
        public GraphicsCache Cache { get; set; }
        public Graphics Graphics => Cache?.Graphics;
        public Rectangle Bounds { get; set; }
        public ObjectState State { get; set; }
    }
    public class GraphicsInfoArgs : ObjectInfoArgs
    {
        public GraphicsInfoArgs(GraphicsCache cache, Rectangle bounds) : base(cache, bounds) { }
    }
    public class ObjectPainter { public virtual void DrawObject(ObjectInfoArgs e) { } }
}
namespace DevExpress.Utils.Drawing.Animation
{
    public interface ISupportXtraAnimation { }
    public class XtraAnimator
    {
        public static XtraAnimator Current { get; } = new XtraAnimator();
        /// <summary>
        /// Draws once through the painter with no animation, unlike DevExpress.
        /// </summary>
        public void DrawAnimationHelper(DevExpress.Utils.Drawing.GraphicsCache cache, ISupportXtraAnimation owner, object animationId, DevExpress.Utils.Drawing.ObjectPainter painter, DevExpress.Utils.Drawing.ObjectInfoArgs info, object drawArgs, object bounds) => painter?.DrawObject(info);
    }
}
namespace DevExpress.LookAndFeel
{
    public enum LookAndFeelStyle { Flat, UltraFlat, Style3D, Office2003, WindowsXP, Skin }
    public class UserLookAndFeel
    {
        public string SkinName { get; set; }
        public bool UseDefaultLookAndFeel { get; set; } = true;
        public bool UseWindowsXPTheme { get; set; }
        public LookAndFeelStyle Style { get; set; } = LookAndFeelStyle.Skin;
        /// <summary>
        /// Only stores the name and applies no skin, unlike DevExpress.
        /// </summary>
        public void SetSkinStyle(string skin) => SkinName = skin;
        public static UserLookAndFeel Default { get; } = new UserLookAndFeel();
    }
}
namespace DevExpress.Data
{
    public enum ColumnSortOrder { None, Ascending, Descending }
    public enum UnboundColumnType { Bound, Integer, Decimal, DateTime, String, Boolean, Object }
    public enum SummaryItemType { Sum, Min, Max, Count, Average, Custom, None }
}
