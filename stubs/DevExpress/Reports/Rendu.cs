// Stand-in for DevExpress reporting (not served): draws laid-out pages with System.Drawing (preview, images, printing) and PDFsharp (PDF), exports to Excel/HTML, draws barcodes with ZXing.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Text;
using DevExpress.Drawing;
using DevExpress.XtraPrinting;
using DevExpress.XtraPrinting.BarCode;
using DevExpress.XtraPrinting.Drawing;
using PdfSharp.Drawing;
using PdfSharp.Fonts;

namespace DevExpress.XtraReports.UI
{
    internal interface ICanevas
    {
        void Remplir(RectangleF r, Color c);
        void Ligne(float x1, float y1, float x2, float y2, Color c, float ep, BorderDashStyle st);
        void Texte(string s, DXFont f, Color c, float x, float y);
        float Largeur(string s, DXFont f);
        void Image(Image im, RectangleF r, bool net);
        void Clip(RectangleF r);
        void Tourner(float angle, PointF centre);
        void Restaurer();
    }

    internal sealed class Polices : IFontResolver
    {
        const string Dossier = "/usr/share/fonts/truetype/liberation/";
        static readonly Dictionary<string, byte[]> octets = new Dictionary<string, byte[]>();
        /// <summary>
        /// Every family name is reduced to one of four Liberation families, so PDF and screen
        /// drawing use substitute faces. The faces are read from a fixed folder, or taken as Arial,
        /// Times or Courier from the system fonts folder. DevExpress draws with the font the report
        /// names.
        /// </summary>
        internal static string Famille(string nom)
        {
            var n = (nom ?? "").ToLowerInvariant();
            if (n.Contains("courier") || n.Contains("mono") || n.Contains("consolas") || n.Contains("lucida console")) return "Liberation Mono";
            if (n.Contains("times") || n.Contains("serif") && !n.Contains("sans") || n.Contains("georgia") || n.Contains("cambria") || n.Contains("garamond") || n.Contains("book")) return "Liberation Serif";
            if (n.Contains("narrow") || n.Contains("condensed")) return "Liberation Sans Narrow";
            return "Liberation Sans";
        }
        public FontResolverInfo ResolveTypeface(string familyName, bool bold, bool italic)
        {
            var f = Famille(familyName).Replace(" ", "");
            return new FontResolverInfo(f + "-" + (bold && italic ? "BoldItalic" : bold ? "Bold" : italic ? "Italic" : "Regular"));
        }
        public byte[] GetFont(string faceName)
        {
            lock (octets)
            {
                if (!octets.TryGetValue(faceName, out var b))
                {
                    var p = Path.Combine(Dossier, faceName + ".ttf");
                    if (!File.Exists(p)) p = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Fonts), faceName.StartsWith("LiberationMono") ? "cour.ttf" : faceName.StartsWith("LiberationSerif") ? "times.ttf" : "arial.ttf");
                    octets[faceName] = b = File.Exists(p) ? File.ReadAllBytes(p) : null;
                }
                return b;
            }
        }
        static bool pret;
        internal static void Installer()
        {
            if (pret) return; pret = true;
            try
            {
                if (GlobalFontSettings.FontResolver == null) GlobalFontSettings.FontResolver = new Polices();
                else if (GlobalFontSettings.FallbackFontResolver == null) GlobalFontSettings.FallbackFontResolver = new Polices();
            }
            catch (InvalidOperationException) { }
        }
    }

    internal static class Rendu
    {
        static readonly Dictionary<string, XFont> xpolices = new Dictionary<string, XFont>();
        static XGraphics mesure;
        internal static XFont XPolice(DXFont f)
        {
            Polices.Installer();
            string cle = f.Name + "|" + f.SizeInPoints + "|" + (int)f.Style;
            lock (xpolices)
            {
                if (!xpolices.TryGetValue(cle, out var x))
                {
                    var st = (f.Bold ? XFontStyleEx.Bold : 0) | (f.Italic ? XFontStyleEx.Italic : 0) | (f.Underline ? XFontStyleEx.Underline : 0) | (f.Strikeout ? XFontStyleEx.Strikeout : 0);
                    xpolices[cle] = x = new XFont(f.Name, Math.Max(1, f.SizeInPoints), st);
                }
                return x;
            }
        }
        internal static float Hauteur(DXFont f) => (float)XPolice(f).GetHeight();
        internal static float Largeur(string s, DXFont f)
        {
            lock (xpolices)
            {
                if (mesure == null) mesure = XGraphics.CreateMeasureContext(new XSize(2000, 2000), XGraphicsUnit.Point, XPageDirection.Downwards);
                return (float)mesure.MeasureString(s, XPolice(f)).Width;
            }
        }
        internal static string[] Couper(string s, DXFont f, float largeur, bool multi, bool wrap)
        {
            if (string.IsNullOrEmpty(s)) return new string[0];
            s = s.Replace("\r\n", "\n").Replace('\r', '\n');
            if (!multi && !wrap) s = s.Replace('\n', ' ');
            var res = new List<string>();
            foreach (var para in multi || wrap ? s.Split('\n') : new[] { s })
            {
                if (!wrap || Largeur(para, f) <= largeur + 0.5f) { res.Add(para); continue; }
                var ligne = "";
                foreach (var mot in para.Split(' '))
                {
                    var essai = ligne.Length == 0 ? mot : ligne + " " + mot;
                    if (Largeur(essai, f) <= largeur + 0.5f) { ligne = essai; continue; }
                    if (ligne.Length > 0) res.Add(ligne);
                    ligne = mot;
                    while (ligne.Length > 1 && Largeur(ligne, f) > largeur + 0.5f)
                    {
                        int n = ligne.Length - 1; while (n > 1 && Largeur(ligne.Substring(0, n), f) > largeur + 0.5f) n--;
                        res.Add(ligne.Substring(0, n)); ligne = ligne.Substring(n);
                    }
                }
                res.Add(ligne);
            }
            return res.ToArray();
        }

        internal static void Peindre(Page p, ICanevas c)
        {
            var w = p.Filigrane;
            if (w != null && w.ShowBehind) Filigrane(p, w, c);
            foreach (var b in p.Bricks)
            {
                if (b.Fond.A > 0 && b.Fond != Color.Transparent) c.Remplir(b.Rect, b.Fond);
                if (b.Image != null) ImageBrick(b, c);
                if (b.Trait >= 0)
                {
                    var r = b.Rect; float m = b.EpTrait / 2;
                    if (b.Trait == 0) c.Ligne(r.Left, r.Top + r.Height / 2, r.Right, r.Top + r.Height / 2, b.Encre, b.EpTrait, BorderDashStyle.Solid);
                    else if (b.Trait == 1) c.Ligne(r.Left + r.Width / 2, r.Top, r.Left + r.Width / 2, r.Bottom, b.Encre, b.EpTrait, BorderDashStyle.Solid);
                    else if (b.Trait == 2) c.Ligne(r.Left, r.Bottom, r.Right, r.Top, b.Encre, b.EpTrait, BorderDashStyle.Solid);
                    else c.Ligne(r.Left, r.Top, r.Right, r.Bottom, b.Encre, b.EpTrait, BorderDashStyle.Solid);
                }
                if (b.Lignes != null && b.Lignes.Length > 0 && b.Police != null) TexteBrick(b, c);
                if (b.Bords != BorderSide.None && b.EpBord > 0)
                {
                    var r = b.Rect;
                    if (b.Bords.HasFlag(BorderSide.Top)) c.Ligne(r.Left, r.Top, r.Right, r.Top, b.Bord, b.EpBord, b.StyleBord);
                    if (b.Bords.HasFlag(BorderSide.Bottom)) c.Ligne(r.Left, r.Bottom, r.Right, r.Bottom, b.Bord, b.EpBord, b.StyleBord);
                    if (b.Bords.HasFlag(BorderSide.Left)) c.Ligne(r.Left, r.Top, r.Left, r.Bottom, b.Bord, b.EpBord, b.StyleBord);
                    if (b.Bords.HasFlag(BorderSide.Right)) c.Ligne(r.Right, r.Top, r.Right, r.Bottom, b.Bord, b.EpBord, b.StyleBord);
                }
            }
            if (w != null && !w.ShowBehind) Filigrane(p, w, c);
        }
        static void TexteBrick(Brick b, ICanevas c)
        {
            float lh = Hauteur(b.Police), th = lh * b.Lignes.Length; var z = b.Zone; var a = b.Align.ToString();
            float y = a.StartsWith("Middle") ? z.Top + (z.Height - th) / 2 : a.StartsWith("Bottom") ? z.Bottom - th : z.Top;
            c.Clip(b.Rect);
            foreach (var l in b.Lignes)
            {
                float lw = c.Largeur(l, b.Police);
                float x = a.EndsWith("Center") ? z.Left + (z.Width - lw) / 2 : a.EndsWith("Right") ? z.Right - lw : z.Left;
                c.Texte(l, b.Police, b.Encre, x, y); y += lh;
            }
            c.Restaurer();
        }
        static void ImageBrick(Brick b, ICanevas c)
        {
            var r = b.Rect; var im = b.Image; float iw = im.Width * 72f / Math.Max(1, im.HorizontalResolution), ih = im.Height * 72f / Math.Max(1, im.VerticalResolution);
            RectangleF d;
            switch (b.Mode)
            {
                case ImageSizeMode.StretchImage: d = r; break;
                case ImageSizeMode.ZoomImage: case ImageSizeMode.Squeeze:
                    { float f = Math.Min(r.Width / iw, r.Height / ih); if (b.Mode == ImageSizeMode.Squeeze) f = Math.Min(1, f); d = new RectangleF(r.X + (r.Width - iw * f) / 2, r.Y + (r.Height - ih * f) / 2, iw * f, ih * f); break; }
                case ImageSizeMode.CenterImage: d = new RectangleF(r.X + (r.Width - iw) / 2, r.Y + (r.Height - ih) / 2, iw, ih); break;
                default: d = new RectangleF(r.X, r.Y, iw, ih); break;
            }
            c.Clip(r); c.Image(im, d, b.Net); c.Restaurer();
        }
        static void Filigrane(Page p, Watermark w, ICanevas c)
        {
            var sz = p.Taille; var centre = new PointF(sz.Width / 2, sz.Height / 2);
            if (w.Image != null)
            {
                var im = w.Image; float f = Math.Min(sz.Width / (im.Width * 72f / 96f), sz.Height / (im.Height * 72f / 96f));
                float iw = im.Width * 72f / 96f * f, ih = im.Height * 72f / 96f * f;
                c.Image(im, new RectangleF(centre.X - iw / 2, centre.Y - ih / 2, iw, ih), false);
            }
            if (string.IsNullOrEmpty(w.Text) || w.TextTransparency >= 255) return;
            float angle = w.TextDirection == DirectionMode.ForwardDiagonal ? -(float)(Math.Atan2(sz.Height, sz.Width) * 180 / Math.PI) : w.TextDirection == DirectionMode.BackwardDiagonal ? (float)(Math.Atan2(sz.Height, sz.Width) * 180 / Math.PI) : w.TextDirection == DirectionMode.Vertical ? -90 : 0;
            var col = Color.FromArgb(Math.Max(0, Math.Min(255, 255 - w.TextTransparency)), w.ForeColor);
            var f2 = w.Font ?? new DXFont("Verdana", 36); float lw = c.Largeur(w.Text, f2), lh = Hauteur(f2);
            c.Tourner(angle, centre); c.Texte(w.Text, f2, col, centre.X - lw / 2, centre.Y - lh / 2); c.Restaurer();
        }

        /// <summary>
        /// Only plain text is kept: fonts, colors, pictures and all other formatting are dropped,
        /// and table cells become tabs. DevExpress renders rich text with its formatting.
        /// </summary>
        internal static string RtfEnTexte(string rtf)
        {
            if (string.IsNullOrEmpty(rtf) || !rtf.TrimStart().StartsWith("{\\rtf")) return rtf ?? "";
            var sb = new StringBuilder(); var pile = new Stack<bool>(); bool saute = false; int uc = 1, ignorer = 0;
            for (int i = 0; i < rtf.Length; i++)
            {
                char ch = rtf[i];
                if (ch == '{') { pile.Push(saute); continue; }
                if (ch == '}') { saute = pile.Count > 0 && pile.Pop(); continue; }
                if (ch == '\\')
                {
                    if (i + 1 >= rtf.Length) break;
                    char n = rtf[i + 1];
                    if (n == '\\' || n == '{' || n == '}') { if (!saute) sb.Append(n); i++; continue; }
                    if (n == '\'') { if (!saute && ignorer == 0 && i + 3 < rtf.Length) sb.Append(Encoding.GetEncoding(1252).GetString(new[] { Convert.ToByte(rtf.Substring(i + 2, 2), 16) })); else if (ignorer > 0) ignorer--; i += 3; continue; }
                    if (n == '*') { saute = true; i++; continue; }
                    if (n == '~') { if (!saute) sb.Append('\u00a0'); i++; continue; }
                    int j = i + 1; while (j < rtf.Length && char.IsLetter(rtf[j])) j++;
                    string mot = rtf.Substring(i + 1, j - i - 1); int k = j; if (k < rtf.Length && (rtf[k] == '-' || char.IsDigit(rtf[k]))) { k++; while (k < rtf.Length && char.IsDigit(rtf[k])) k++; }
                    string arg = rtf.Substring(j, k - j); if (k < rtf.Length && rtf[k] == ' ') k++;
                    i = k - 1;
                    if (mot.Length == 0) { i = j; continue; }
                    if (mot == "fonttbl" || mot == "colortbl" || mot == "stylesheet" || mot == "info" || mot == "pict" || mot == "header" || mot == "footer" || mot == "listtable" || mot == "listoverridetable" || mot == "rsidtbl" || mot == "xmlnstbl" || mot == "generator" || mot == "latentstyles" || mot == "themedata" || mot == "colorschememapping" || mot == "datastore" || mot == "fldinst") saute = true;
                    if (saute) continue;
                    if (mot == "par" || mot == "line" || mot == "row") sb.Append('\n');
                    else if (mot == "tab" || mot == "cell") sb.Append('\t');
                    else if (mot == "uc") uc = int.Parse(arg);
                    else if (mot == "u") { int v = int.Parse(arg); sb.Append((char)(v < 0 ? v + 65536 : v)); ignorer = uc; }
                    continue;
                }
                if (ch == '\r' || ch == '\n' || saute) continue;
                if (ignorer > 0) { ignorer--; continue; }
                sb.Append(ch);
            }
            return sb.ToString().TrimEnd('\n');
        }

        // PDF (PDFsharp)
        sealed class CanevasPdf : ICanevas
        {
            readonly XGraphics g; readonly Stack<XGraphicsState> etats = new Stack<XGraphicsState>();
            public CanevasPdf(XGraphics g) { this.g = g; }
            static XColor C(Color c) => XColor.FromArgb(c.A, c.R, c.G, c.B);
            public void Remplir(RectangleF r, Color c) => g.DrawRectangle(new XSolidBrush(C(c)), r.X, r.Y, r.Width, r.Height);
            public void Ligne(float x1, float y1, float x2, float y2, Color c, float ep, BorderDashStyle st)
            {
                var p = new XPen(C(c), ep) { DashStyle = st == BorderDashStyle.Dash ? XDashStyle.Dash : st == BorderDashStyle.Dot ? XDashStyle.Dot : st == BorderDashStyle.DashDot ? XDashStyle.DashDot : st == BorderDashStyle.DashDotDot ? XDashStyle.DashDotDot : XDashStyle.Solid };
                g.DrawLine(p, x1, y1, x2, y2);
            }
            public void Texte(string s, DXFont f, Color c, float x, float y) { if (s.Length > 0) g.DrawString(s, XPolice(f), new XSolidBrush(C(c)), x, y, XStringFormats.TopLeft); }
            public float Largeur(string s, DXFont f) => (float)g.MeasureString(s, XPolice(f)).Width;
            public void Image(Image im, RectangleF r, bool net)
            {
                var ms = new MemoryStream(); im.Save(ms, System.Drawing.Imaging.ImageFormat.Png); ms.Position = 0;
                var x = XImage.FromStream(ms); x.Interpolate = !net; g.DrawImage(x, r.X, r.Y, r.Width, r.Height);
            }
            public void Clip(RectangleF r) { etats.Push(g.Save()); g.IntersectClip(new XRect(r.X - 1, r.Y - 1, r.Width + 2, r.Height + 2)); }
            public void Tourner(float a, PointF p) { etats.Push(g.Save()); g.RotateAtTransform(a, new XPoint(p.X, p.Y)); }
            public void Restaurer() => g.Restore(etats.Pop());
        }
        internal static void Pdf(PageList pages, string chemin, Stream flux, string titre = null)
        {
            Polices.Installer();
            var doc = new PdfSharp.Pdf.PdfDocument();
            if (!string.IsNullOrEmpty(titre)) doc.Info.Title = titre;
            foreach (var p in pages)
            {
                var pp = doc.AddPage(); pp.Width = XUnit.FromPoint(p.Taille.Width); pp.Height = XUnit.FromPoint(p.Taille.Height);
                using (var g = XGraphics.FromPdfPage(pp)) Peindre(p, new CanevasPdf(g));
            }
            if (doc.PageCount == 0) doc.AddPage();
            if (flux != null) doc.Save(flux, false); else doc.Save(chemin);
        }

        // System.Drawing
        internal sealed class CanevasGdi : ICanevas
        {
            readonly Graphics g; readonly Stack<GraphicsState> etats = new Stack<GraphicsState>(); readonly bool decoupe = true;
            static readonly Dictionary<string, Font> polices = new Dictionary<string, Font>();
            public CanevasGdi(Graphics g, bool imprimante = false)
            {
                this.g = g; g.PageUnit = GraphicsUnit.Pixel; g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
                // Mono's printer graphics draw in points whatever their unit and resolution, and set a clip in the printer's
                // pixels: a printed page is drawn unscaled and not clipped.
                if (imprimante && Type.GetType("Mono.Runtime") != null) decoupe = false; else g.ScaleTransform(g.DpiX / 72f, g.DpiY / 72f);
            }
            internal static Font P(DXFont f)
            {
                string cle = f.ToString();
                lock (polices) { if (!polices.TryGetValue(cle, out var x)) polices[cle] = x = new Font(Polices.Famille(f.Name), Math.Max(1, f.SizeInPoints), (FontStyle)(int)f.Style, GraphicsUnit.Pixel); return x; }
            }
            public void Remplir(RectangleF r, Color c) { using (var b = new SolidBrush(c)) g.FillRectangle(b, r); }
            public void Ligne(float x1, float y1, float x2, float y2, Color c, float ep, BorderDashStyle st)
            {
                using (var p = new Pen(c, ep) { DashStyle = st == BorderDashStyle.Dash ? DashStyle.Dash : st == BorderDashStyle.Dot ? DashStyle.Dot : st == BorderDashStyle.DashDot ? DashStyle.DashDot : st == BorderDashStyle.DashDotDot ? DashStyle.DashDotDot : DashStyle.Solid })
                    g.DrawLine(p, x1, y1, x2, y2);
            }
            public void Texte(string s, DXFont f, Color c, float x, float y) { using (var b = new SolidBrush(c)) g.DrawString(s, P(f), b, x, y, StringFormat.GenericTypographic); }
            public float Largeur(string s, DXFont f) => g.MeasureString(s, P(f), PointF.Empty, StringFormat.GenericTypographic).Width;
            public void Image(Image im, RectangleF r, bool net)
            {
                var m = g.InterpolationMode; if (net) g.InterpolationMode = InterpolationMode.NearestNeighbor;
                g.DrawImage(im, r); g.InterpolationMode = m;
            }
            public void Clip(RectangleF r) { etats.Push(g.Save()); if (decoupe) g.SetClip(RectangleF.Inflate(r, 1, 1), CombineMode.Intersect); }
            public void Tourner(float a, PointF p) { etats.Push(g.Save()); g.TranslateTransform(p.X, p.Y); g.RotateTransform(a); g.TranslateTransform(-p.X, -p.Y); }
            public void Restaurer() => g.Restore(etats.Pop());
        }
        internal static Bitmap Bitmap(Page p, float dpi)
        {
            var bm = new Bitmap(Math.Max(1, (int)Math.Ceiling(p.Taille.Width / 72f * dpi)), Math.Max(1, (int)Math.Ceiling(p.Taille.Height / 72f * dpi)));
            bm.SetResolution(dpi, dpi);
            using (var g = Graphics.FromImage(bm)) { g.Clear(Color.White); g.SmoothingMode = SmoothingMode.AntiAlias; Peindre(p, new CanevasGdi(g)); }
            return bm;
        }
        internal static void Image(PageList pages, Stream flux, ImageExportOptions o)
        {
            var ps = pages.ToList(); float dpi = o.Resolution > 0 ? o.Resolution : 96;
            if (ps.Count == 0) ps.Add(new Page { Taille = new SizeF(612, 792) });
            var bms = ps.Select(p => Bitmap(p, dpi)).ToList();
            using (var tout = new Bitmap(bms.Max(b => b.Width), bms.Sum(b => b.Height)))
            {
                tout.SetResolution(dpi, dpi);
                using (var g = Graphics.FromImage(tout)) { g.Clear(Color.White); int y = 0; foreach (var b in bms) { g.DrawImageUnscaled(b, 0, y); y += b.Height; } }
                tout.Save(flux, o.Format ?? System.Drawing.Imaging.ImageFormat.Png);
            }
            foreach (var b in bms) b.Dispose();
        }
        internal static void Imprimer(XtraReport r, string imprimante, PrinterSettings ps)
        {
            var pages = r.Pages.ToList(); if (pages.Count == 0) return;
            using (var doc = new PrintDocument())
            {
                if (ps != null) doc.PrinterSettings = ps; else if (!string.IsNullOrEmpty(imprimante)) doc.PrinterSettings.PrinterName = imprimante;
                doc.DocumentName = string.IsNullOrEmpty(r.DisplayName) ? r.Name : r.DisplayName;
                int i = 0, fin = pages.Count; var s = doc.PrinterSettings;
                if (s.PrintRange == PrintRange.SomePages) { i = Math.Max(0, s.FromPage - 1); fin = Math.Min(fin, s.ToPage); }
                doc.QueryPageSettings += (o, e) =>
                {
                    var t = pages[i].Taille; e.PageSettings.Landscape = t.Width > t.Height;
                    e.PageSettings.PaperSize = new PaperSize("Rapport", (int)Math.Round(Math.Min(t.Width, t.Height) / 0.72f), (int)Math.Round(Math.Max(t.Width, t.Height) / 0.72f));
                    e.PageSettings.Margins = new Margins(0, 0, 0, 0);
                };
                doc.PrintPage += (o, e) =>
                {
                    var g = e.Graphics; g.PageUnit = GraphicsUnit.Pixel;
                    if (!doc.OriginAtMargins) g.TranslateTransform(-e.PageSettings.HardMarginX / 100f * g.DpiX, -e.PageSettings.HardMarginY / 100f * g.DpiY);
                    Peindre(pages[i], new CanevasGdi(g, true)); i++; e.HasMorePages = i < fin;
                };
                doc.Print();
            }
        }

        // Excel (ClosedXML) and HTML
        internal static void Xlsx(XtraReport r, string chemin, Stream flux, XlsxExportOptions o)
        {
            // All pages go into one worksheet, and each text brick becomes a single cell on a grid
            // built from the distinct rounded positions of text bricks. Images, lines and borders
            // are not exported here, while DevExpress also exports cell borders and images.
            using (var wb = new ClosedXML.Excel.XLWorkbook())
            {
                var ws = wb.Worksheets.Add("Sheet");
                ws.ShowGridLines = o.ShowGridLines;
                float dy = 0; var cellules = new List<(float y, float x, Brick b)>();
                foreach (var p in r.Pages)
                {
                    foreach (var b in p.Bricks.Where(b => b.Lignes != null && b.Police != null))
                        if (!o.RawDataMode || !(b.Source?.Band is PageBand || b.Source?.Band is MarginBand)) cellules.Add((dy + b.Rect.Y, b.Rect.X, b));
                    dy += p.Taille.Height;
                }
                var ys = cellules.Select(c => (float)Math.Round(c.y)).Distinct().OrderBy(v => v).ToList();
                var xs = cellules.Select(c => (float)Math.Round(c.x)).Distinct().OrderBy(v => v).ToList();
                foreach (var c in cellules)
                {
                    var cell = ws.Cell(ys.IndexOf((float)Math.Round(c.y)) + 1, xs.IndexOf((float)Math.Round(c.x)) + 1);
                    object v = c.b.Brute;
                    if (v != null && Moteur.Expr.Num(v)) cell.Value = Convert.ToDouble(v);
                    else cell.SetValue(string.Join("\n", c.b.Lignes));
                    if (c.b.Police.Bold) cell.Style.Font.Bold = true;
                    if (c.b.Fond.A > 0 && c.b.Fond != Color.Transparent && c.b.Fond != Color.White) cell.Style.Fill.BackgroundColor = ClosedXML.Excel.XLColor.FromColor(c.b.Fond);
                }
                try { ws.Columns().AdjustToContents(); } catch (Exception) { }
                if (flux != null) wb.SaveAs(flux); else wb.SaveAs(chemin);
            }
        }
        internal static void Html(XtraReport r, Stream flux, HtmlExportOptions o)
        {
            var sb = new StringBuilder();
            string Css(Color c) => c.A == 0 ? "transparent" : $"rgba({c.R},{c.G},{c.B},{(c.A / 255.0).ToString(System.Globalization.CultureInfo.InvariantCulture)})";
            string N(float v) => v.ToString("0.##", System.Globalization.CultureInfo.InvariantCulture);
            sb.Append("<!DOCTYPE html><html><head><meta charset=\"").Append(o.CharacterSet).Append("\"><title>").Append(System.Net.WebUtility.HtmlEncode(r.DisplayName)).Append("</title></head><body style=\"background:#fff\">");
            foreach (var p in r.Pages)
            {
                sb.Append($"<div style=\"position:relative;width:{N(p.Taille.Width)}pt;height:{N(p.Taille.Height)}pt;margin:0 auto;overflow:hidden\">");
                foreach (var b in p.Bricks)
                {
                    var rc = b.Rect; var a = b.Align.ToString();
                    sb.Append($"<div style=\"position:absolute;left:{N(rc.X)}pt;top:{N(rc.Y)}pt;width:{N(rc.Width)}pt;height:{N(rc.Height)}pt;background:{Css(b.Fond)};");
                    if (b.Bords != BorderSide.None) foreach (var side in new[] { BorderSide.Left, BorderSide.Top, BorderSide.Right, BorderSide.Bottom }) if (b.Bords.HasFlag(side)) sb.Append($"border-{side.ToString().ToLower()}:{N(b.EpBord)}pt solid {Css(b.Bord)};");
                    if (b.Police != null) sb.Append($"font-family:'{b.Police.Name}';font-size:{N(b.Police.SizeInPoints)}pt;font-weight:{(b.Police.Bold ? "bold" : "normal")};font-style:{(b.Police.Italic ? "italic" : "normal")};color:{Css(b.Encre)};text-align:{(a.EndsWith("Center") ? "center" : a.EndsWith("Right") ? "right" : "left")};white-space:pre-wrap;box-sizing:border-box;padding:{N(b.Zone.Y - rc.Y)}pt {N(rc.Right - b.Zone.Right)}pt 0 {N(b.Zone.X - rc.X)}pt;");
                    sb.Append("\">");
                    if (b.Image != null) { var ms = new MemoryStream(); b.Image.Save(ms, System.Drawing.Imaging.ImageFormat.Png); sb.Append("<img style=\"width:100%;height:100%\" src=\"data:image/png;base64,").Append(Convert.ToBase64String(ms.ToArray())).Append("\">"); }
                    if (b.Lignes != null) sb.Append(string.IsNullOrEmpty(b.Url) ? "" : $"<a href=\"{System.Net.WebUtility.HtmlEncode(b.Url)}\">").Append(System.Net.WebUtility.HtmlEncode(string.Join("\n", b.Lignes))).Append(string.IsNullOrEmpty(b.Url) ? "" : "</a>");
                    sb.Append("</div>");
                }
                sb.Append("</div>");
            }
            sb.Append("</body></html>");
            var by = Encoding.GetEncoding(o.CharacterSet).GetBytes(sb.ToString());
            flux.Write(by, 0, by.Length);
        }
    }

    internal static class CodeBarre
    {
        internal static BarCodeError Valider(XRBarCode b)
        {
            var t = b.Text ?? "";
            if (t.Length == 0) return BarCodeError.InvalidText;
            if (b.Symbology is Code39Generator && !(b.Symbology is Code39ExtendedGenerator) && t.Any(ch => "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZ-. $/+%".IndexOf(ch) < 0)) return BarCodeError.InvalidCharacters;
            if (b.Symbology is Code39Generator && t.Any(ch => ch > 127)) return BarCodeError.InvalidCharacters;
            int modules = Modules(b);
            if (modules <= 0) return BarCodeError.InvalidText;
            var p = b.Padding; float dispo = b.WidthF - (p.Left + p.Right) * (b.Report?.Dpi ?? 100f) / p.Dpi;
            if (!b.AutoModule && modules * b.Module > dispo + 0.01f) return BarCodeError.BelowMinimumSymbolSize;
            return BarCodeError.NoError;
        }
        static int Modules(XRBarCode b)
        {
            try { var m = Matrice(b, 0, 0); return m.Width; } catch (Exception) { return -1; }
        }
        static ZXing.Common.BitMatrix Matrice(XRBarCode b, int w, int h)
        {
            var g = b.Symbology ?? new Code128Generator(); var txt = b.Text ?? "";
            var opts = new Dictionary<ZXing.EncodeHintType, object> { { ZXing.EncodeHintType.MARGIN, 0 } };
            if (g is Code39ExtendedGenerator) { var sb = new StringBuilder(); foreach (var ch in txt) sb.Append(Ext39(ch)); txt = sb.ToString(); }
            if (g is Code39Generator && g.CalcCheckSum) txt += Somme39(txt);
            if (g is DataMatrixGS1Generator) { txt = txt.Replace("#", "\u001d"); opts[ZXing.EncodeHintType.GS1_FORMAT] = true; }
            return new ZXing.MultiFormatWriter().encode(txt, g.Format, w, h, opts);
        }
        static string Ext39(char c)
        {
            if (char.IsDigit(c) || (c >= 'A' && c <= 'Z') || c == ' ' || c == '-' || c == '.') return c.ToString();
            if (c >= 'a' && c <= 'z') return "+" + char.ToUpperInvariant(c);
            if (c == 0) return "%U"; if (c == '@') return "%V"; if (c == '`') return "%W";
            if (c >= 1 && c <= 26) return "$" + (char)('A' + c - 1);
            if (c >= 27 && c <= 31) return "%" + (char)('A' + c - 27);
            if (c >= '!' && c <= ',' || c == '/') return "/" + (char)('A' + c - '!');
            if (c == ':') return "/Z";
            if (c >= ';' && c <= '?') return "%" + (char)('F' + c - ';');
            if (c >= '[' && c <= '_') return "%" + (char)('K' + c - '[');
            if (c >= '{' && c <= 127) return "%" + (char)('P' + c - '{');
            return "";
        }
        static string Somme39(string t) { const string a = "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZ-. $/+%"; int s = t.Sum(ch => Math.Max(0, a.IndexOf(ch))); return a[s % 43].ToString(); }
        internal static Image Image(XRBarCode b, RectangleF r, out float hauteurTexte)
        {
            hauteurTexte = b.ShowText && !(b.Symbology is QRCodeGenerator || b.Symbology is DataMatrixGenerator) ? Rendu.Hauteur(b.Font) : 0;
            if (string.IsNullOrEmpty(b.Text)) return null;
            try
            {
                var m = Matrice(b, 0, 0); bool deuxD = b.Symbology is QRCodeGenerator || b.Symbology is DataMatrixGenerator;
                var bm = new Bitmap(m.Width, deuxD ? m.Height : 1);
                for (int x = 0; x < m.Width; x++) for (int y = 0; y < bm.Height; y++) bm.SetPixel(x, y, m[x, deuxD ? y : 0] ? Color.Black : Color.White);
                return bm;
            }
            catch (Exception) { return null; }
        }
    }
}
