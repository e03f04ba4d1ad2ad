// Stand-in for Syncfusion PDF (not to be used): graphics, fonts, brushes and images drawn with PDFsharp 6.2.4.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using PdfSharp.Drawing;
using StandIns;
using Syncfusion.Pdf.Graphics;

namespace Syncfusion.Pdf.Graphics
{
    public enum PdfFontFamily { Helvetica, Courier, TimesRoman, Symbol, ZapfDingbats }
    [Flags] public enum PdfFontStyle { Regular = 0, Bold = 1, Italic = 2, Underline = 4, Strikeout = 8 }
    public enum PdfTextAlignment { Left, Center, Right, Justify }
    public enum PdfVerticalAlignment { Top, Middle, Bottom }
    public enum PdfImageType { Metafile, Bitmap }
    public class PdfTransparency { }

    public class PdfMargins
    {
        public float Left { get; set; }
        public float Top { get; set; }
        public float Right { get; set; }
        public float Bottom { get; set; }
        public float All { get => Left; set => Left = Top = Right = Bottom = value; }
    }

    public struct PdfColor
    {
        public byte A, R, G, B;
        public PdfColor(Color c) { A = c.A; R = c.R; G = c.G; B = c.B; }
        public PdfColor(byte r, byte g, byte b) { A = 255; R = r; G = g; B = b; }
        public static implicit operator PdfColor(Color c) => new PdfColor(c);
        internal XColor X(float alpha) => XColor.FromArgb((int)(A * alpha), R, G, B);
    }

    public abstract class PdfBrush { internal abstract XBrush X(float alpha); internal abstract PdfColor Main { get; } }

    public class PdfSolidBrush : PdfBrush
    {
        public PdfSolidBrush(PdfColor color) { Color = color; }
        public PdfColor Color { get; set; }
        internal override PdfColor Main => Color;
        internal override XBrush X(float alpha) => new XSolidBrush(Color.X(alpha));
    }

    public class PdfLinearGradientBrush : PdfBrush
    {
        readonly RectangleF r; readonly PdfColor c1, c2; readonly float angle;
        public PdfLinearGradientBrush(RectangleF rect, PdfColor color1, PdfColor color2, float angle) { r = rect; c1 = color1; c2 = color2; this.angle = angle; }
        internal override PdfColor Main => c1;

        internal override XBrush X(float alpha)
        {
            double a = angle * Math.PI / 180, dx = Math.Cos(a), dy = Math.Sin(a), l = (Math.Abs(r.Width * dx) + Math.Abs(r.Height * dy)) / 2;
            double cx = r.X + r.Width / 2.0, cy = r.Y + r.Height / 2.0;
            return new XLinearGradientBrush(new XPoint(cx - dx * l, cy - dy * l), new XPoint(cx + dx * l, cy + dy * l), c1.X(alpha), c2.X(alpha));
        }
    }

    public sealed class PdfBrushes { public static PdfBrush Red => new PdfSolidBrush(Color.Red); }
    public sealed class PdfPens { public static PdfPen Red => new PdfPen(Color.Red); }

    public class PdfPen
    {
        public PdfPen(PdfColor color) { Color = color; }
        public PdfPen(PdfColor color, float width) { Color = color; Width = width; }
        /// <summary>
        /// Only the brush's main color is kept, so a gradient brush strokes in its first color
        /// alone; Syncfusion strokes with the brush itself.
        /// </summary>
        public PdfPen(PdfBrush brush) { Color = brush.Main; }
        public PdfPen(PdfBrush brush, float width) { Color = brush.Main; Width = width; }
        public PdfColor Color { get; set; }
        public float Width { get; set; } = 1;
        internal XPen X(float alpha) => new XPen(Color.X(alpha), Width);
    }

    public class PdfStringFormat
    {
        public PdfStringFormat() { }
        public PdfStringFormat(PdfTextAlignment alignment) { Alignment = alignment; }
        public PdfStringFormat(PdfTextAlignment alignment, PdfVerticalAlignment lineAlignment) { Alignment = alignment; LineAlignment = lineAlignment; }
        public PdfTextAlignment Alignment { get; set; }
        public PdfVerticalAlignment LineAlignment { get; set; }
    }

    public abstract class PdfFont
    {
        internal XFont X;
        public float Size { get; protected set; }
        public PdfFontStyle Style { get; protected set; }
        public float Height => (float)X.GetHeight();

        public SizeF MeasureString(string text) => MeasureString(text, 0f);
        /// <summary>
        /// The format is ignored and the text is measured as one unbounded block, while Syncfusion
        /// applies the format when measuring.
        /// </summary>
        public SizeF MeasureString(string text, PdfStringFormat format) => MeasureString(text, 0f);
        public SizeF MeasureString(string text, float width) => MeasureString(text, new SizeF(width, 0), null, out _, out _);

        public SizeF MeasureString(string text, SizeF layoutArea, PdfStringFormat format, out int charactersFitted, out int linesFilled)
        {
            var lines = Layout(text, layoutArea, out charactersFitted);
            linesFilled = lines.Count;
            float w = 0;
            foreach (var l in lines) w = Math.Max(w, Width(l));
            return new SizeF(w, lines.Count * Height);
        }

        internal float Width(string s) { lock (LiberationFonts.Measure) return (float)LiberationFonts.Measure.MeasureString(s, X).Width; }

        internal List<string> Layout(string text, SizeF area, out int fitted)
        {
            if (text == null) throw new ArgumentNullException(nameof(text));
            var res = new List<string>();
            int max = area.Height > 0 ? Math.Max(1, (int)((area.Height + 0.01f) / Height)) : int.MaxValue;
            int i = 0, n = text.Length;
            while (i < n && res.Count < max)
            {
                int e = text.IndexOf('\n', i); if (e < 0) e = n;
                int start = i, end = e > i && text[e - 1] == '\r' ? e - 1 : e;
                if (area.Width > 0 && Width(text.Substring(start, end - start)) > area.Width)
                {
                    int cut = start, k = start;
                    while (k < end)
                    {
                        int sp = text.IndexOf(' ', k + 1); if (sp < 0 || sp > end) sp = end;
                        if (Width(text.Substring(start, sp - start)) > area.Width) break;
                        cut = k = sp;
                    }
                    if (cut == start) { cut = start + 1; while (cut < end && Width(text.Substring(start, cut + 1 - start)) <= area.Width) cut++; }
                    res.Add(text.Substring(start, cut - start).TrimEnd());
                    i = cut; while (i < end && text[i] == ' ') i++;
                    continue;
                }
                res.Add(text.Substring(start, end - start));
                i = e < n ? e + 1 : n;
            }
            fitted = i;
            return res;
        }
    }

    public class PdfStandardFont : PdfFont
    {
        public PdfStandardFont(PdfFontFamily fontFamily, float size) : this(fontFamily, size, PdfFontStyle.Regular) { }

        public PdfStandardFont(PdfFontFamily fontFamily, float size, PdfFontStyle style)
        {
            LiberationFonts.Init();
            FontFamily = fontFamily; Size = size; Style = style;
            // Every family but Courier and TimesRoman, Symbol and ZapfDingbats included, falls
            // back to Liberation Sans, so glyphs and widths come from Liberation faces and not
            // from the PDF standard fonts Syncfusion writes.
            var fam = fontFamily == PdfFontFamily.Courier ? "Liberation Mono" : fontFamily == PdfFontFamily.TimesRoman ? "Liberation Serif" : "Liberation Sans";
            X = new XFont(fam, size, (XFontStyleEx)(int)style, new XPdfFontOptions(PdfSharp.Pdf.PdfFontEncoding.WinAnsi));
        }

        public PdfFontFamily FontFamily { get; }
    }

    public abstract class PdfImage
    {
        internal abstract SizeF Natural { get; }
        internal abstract void Draw(PdfGraphics g, RectangleF r);

        public static PdfImage FromImage(Image image)
        {
            var m = new MemoryStream();
            image.Save(m, ImageFormat.Png);
            m.Position = 0;
            return new PdfBitmap(m);
        }

        public static PdfImage FromStream(Stream stream)
        {
            if (stream.CanSeek && stream.Position == stream.Length) stream.Position = 0;
            using (var i = Image.FromStream(stream)) return FromImage(i);
        }

        /// <summary>
        /// Only the plain text of the RTF survives, later drawn in 8-point Times Roman inside the
        /// given box, and the type argument is ignored; Syncfusion renders the formatted RTF as an
        /// image of the chosen type.
        /// </summary>
        public static PdfImage FromRtf(string rtf, float width, float height, PdfImageType type)
        {
            string t;
            try { using (var b = new System.Windows.Forms.RichTextBox { Rtf = rtf }) t = b.Text; } catch { t = string.Empty; }
            return new RtfImage { Text = t, Box = new SizeF(width, height) };
        }
    }

    public class PdfBitmap : PdfImage
    {
        readonly XImage x;
        public PdfBitmap(Stream stream) { x = XImage.FromStream(stream); }
        internal override SizeF Natural => new SizeF((float)x.PointWidth, (float)x.PointHeight);
        internal override void Draw(PdfGraphics g, RectangleF r) => g.X.DrawImage(x, r.X, r.Y, r.Width, r.Height);
    }

    sealed class RtfImage : PdfImage
    {
        internal string Text; internal SizeF Box;
        internal override SizeF Natural => Box;
        internal override void Draw(PdfGraphics g, RectangleF r) => g.DrawString(Text, new PdfStandardFont(PdfFontFamily.TimesRoman, 8), new PdfSolidBrush(Color.Black), r);
    }

    public class PdfGraphics
    {
        readonly PdfPageBase p;
        XGraphics x;
        float alpha = 1;
        internal PdfGraphics(PdfPageBase page) { p = page; }

        internal XGraphics X
        {
            get
            {
                if (x == null) { x = XGraphics.FromPdfPage(p.Page, XGraphicsPdfPageOptions.Append); x.TranslateTransform(p.Origin.X, p.Origin.Y); }
                return x;
            }
        }

        internal void End() { x?.Dispose(); x = null; }
        public SizeF Size => p.Client;

        /// <summary>
        /// The alpha only scales the colors of pens and brushes made afterwards, so images keep
        /// full opacity; Syncfusion sets the page's transparency state, which also covers images.
        /// </summary>
        public void SetTransparency(float alpha) { this.alpha = alpha; }
        public void RotateTransform(float angle) => X.RotateTransform(angle);

        public void DrawLine(PdfPen pen, float x1, float y1, float x2, float y2) => X.DrawLine(pen.X(alpha), x1, y1, x2, y2);
        public void DrawLine(PdfPen pen, PointF a, PointF b) => DrawLine(pen, a.X, a.Y, b.X, b.Y);

        public void DrawRectangle(PdfPen pen, PdfBrush brush, float x, float y, float w, float h)
        {
            if (brush != null) X.DrawRectangle(brush.X(alpha), x, y, w, h);
            if (pen != null) X.DrawRectangle(pen.X(alpha), x, y, w, h);
        }
        public void DrawRectangle(PdfPen pen, PdfBrush brush, RectangleF r) => DrawRectangle(pen, brush, r.X, r.Y, r.Width, r.Height);
        public void DrawRectangle(PdfPen pen, RectangleF r) => DrawRectangle(pen, null, r);
        public void DrawRectangle(PdfBrush brush, RectangleF r) => DrawRectangle(null, brush, r);
        public void DrawRectangle(PdfPen pen, float x, float y, float w, float h) => DrawRectangle(pen, null, x, y, w, h);
        public void DrawRectangle(PdfBrush brush, float x, float y, float w, float h) => DrawRectangle(null, brush, x, y, w, h);

        public void DrawImage(PdfImage image, float x, float y) => DrawImage(image, new PointF(x, y));
        public void DrawImage(PdfImage image, PointF point) => DrawImage(image, new RectangleF(point, image.Natural));
        public void DrawImage(PdfImage image, PointF point, SizeF size) => DrawImage(image, new RectangleF(point, size));
        public void DrawImage(PdfImage image, float x, float y, float w, float h) => DrawImage(image, new RectangleF(x, y, w, h));
        public void DrawImage(PdfImage image, RectangleF r) => image.Draw(this, r);

        public void DrawString(string s, PdfFont font, PdfBrush brush, PointF point) => Text(s, font, null, brush, new RectangleF(point, SizeF.Empty), null);
        public void DrawString(string s, PdfFont font, PdfBrush brush, PointF point, PdfStringFormat format) => Text(s, font, null, brush, new RectangleF(point, SizeF.Empty), format);
        public void DrawString(string s, PdfFont font, PdfBrush brush, float x, float y) => Text(s, font, null, brush, new RectangleF(x, y, 0, 0), null);
        public void DrawString(string s, PdfFont font, PdfBrush brush, float x, float y, PdfStringFormat format) => Text(s, font, null, brush, new RectangleF(x, y, 0, 0), format);
        public void DrawString(string s, PdfFont font, PdfBrush brush, RectangleF layout) => Text(s, font, null, brush, layout, null);
        public void DrawString(string s, PdfFont font, PdfBrush brush, RectangleF layout, PdfStringFormat format) => Text(s, font, null, brush, layout, format);
        public void DrawString(string s, PdfFont font, PdfPen pen, PointF point) => Text(s, font, pen, null, new RectangleF(point, SizeF.Empty), null);
        public void DrawString(string s, PdfFont font, PdfPen pen, RectangleF layout) => Text(s, font, pen, null, layout, null);
        public void DrawString(string s, PdfFont font, PdfPen pen, PdfBrush brush, PointF point) => Text(s, font, pen, brush, new RectangleF(point, SizeF.Empty), null);
        public void DrawString(string s, PdfFont font, PdfPen pen, PdfBrush brush, PointF point, PdfStringFormat format) => Text(s, font, pen, brush, new RectangleF(point, SizeF.Empty), format);
        public void DrawString(string s, PdfFont font, PdfPen pen, PdfBrush brush, RectangleF layout, PdfStringFormat format) => Text(s, font, pen, brush, layout, format);

        void Text(string s, PdfFont font, PdfPen pen, PdfBrush brush, RectangleF r, PdfStringFormat f)
        {
            var lines = font.Layout(s, r.Size, out _);
            float h = font.Height, y = r.Y, total = lines.Count * h;
            var va = f?.LineAlignment ?? PdfVerticalAlignment.Top;
            if (va != PdfVerticalAlignment.Top) y += (r.Height > 0 ? r.Height - total : -total) / (va == PdfVerticalAlignment.Middle ? 2 : 1);
            var b = brush != null ? brush.X(alpha) : new XSolidBrush(pen.Color.X(alpha));
            foreach (var l in lines)
            {
                float x = r.X, w = font.Width(l);
                var ha = f?.Alignment ?? PdfTextAlignment.Left;
                // Justify is treated as Left here, so lines are never stretched to the layout
                // width as Syncfusion does.
                if (ha == PdfTextAlignment.Right || ha == PdfTextAlignment.Center) x += (r.Width > 0 ? r.Width - w : -w) / (ha == PdfTextAlignment.Center ? 2 : 1);
                if (l.Length > 0) X.DrawString(l, font.X, b, x, y, XStringFormats.TopLeft);
                y += h;
            }
        }
    }
}

namespace Syncfusion.Pdf.Barcode
{
    public enum TextLocation { None, Top, Bottom }

    public class PdfCode39Barcode
    {
        public PdfCode39Barcode(string text) { Text = text; }
        public string Text { get; set; }
        public float BarHeight { get; set; } = 30;
        public float NarrowBarWidth { get; set; } = 1;
        public PdfFont Font { get; set; }
        public TextLocation TextDisplayLocation { get; set; } = TextLocation.Bottom;

        public void Draw(PdfPageBase page, PointF location) => Draw(page.Graphics, location);

        public void Draw(PdfGraphics g, PointF location)
        {
            var t = (Text ?? string.Empty).ToUpperInvariant();
            float w = (t.Length + 2) * 16 * NarrowBarWidth, y = location.Y;
            var f = Font ?? new PdfStandardFont(PdfFontFamily.Helvetica, 8);
            if (TextDisplayLocation == TextLocation.Top) { g.DrawString(t, f, new PdfSolidBrush(Color.Black), new RectangleF(location.X, y, w, f.Height), new PdfStringFormat(PdfTextAlignment.Center)); y += f.Height; }
            var bc = new PdfSharp.Drawing.BarCodes.Code3of9Standard(t, new XSize(w, BarHeight)) { TextLocation = PdfSharp.Drawing.BarCodes.TextLocation.None, Anchor = PdfSharp.Drawing.BarCodes.AnchorType.TopLeft };
            PdfSharp.Extensions.DrawBarCode(g.X, bc, XBrushes.Black, f.X, new XPoint(location.X, y));
            if (TextDisplayLocation == TextLocation.Bottom) g.DrawString(t, f, new PdfSolidBrush(Color.Black), new RectangleF(location.X, y + BarHeight, w, f.Height), new PdfStringFormat(PdfTextAlignment.Center));
        }
    }
}
