// Stand-in for DevExpress reporting (not served): SaveLayoutToXml / LoadLayoutFromXml in the stand-in's own XML; a layout it cannot read leaves the report as built.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using DevExpress.Drawing;
using DevExpress.Utils;
using DevExpress.XtraPrinting;
using DevExpress.XtraPrinting.BarCode;
using DevExpress.XtraPrinting.Drawing;
using DevExpress.XtraReports.Parameters;

namespace DevExpress.XtraReports.UI
{
    internal static class Mise
    {
        const string Racine = "MiseEnPageRapport";
        static readonly CultureInfo I = CultureInfo.InvariantCulture;
        /// <summary>
        /// A save and load keeps only a fixed set of report data: the properties named in these
        /// lists, the style fields, bindings, summaries, group and sort fields, parameters,
        /// calculated fields and nested subreports. Any other property set on a control is lost,
        /// unlike DevExpress, which serializes every serializable property.
        /// </summary>
        static readonly string[] Props = { "Name", "Text", "Rtf", "LocationFloat", "SizeF", "HeightF", "Weight", "Visible", "CanGrow", "CanShrink", "Multiline", "WordWrap", "TextFormatString", "NullValueText",
            "PageInfo", "StartPageNumber", "Sizing", "ImageUrl", "Image", "Module", "AutoModule", "ShowText", "Alignment", "Symbology", "LineWidth", "LineDirection", "KeepTogether", "PageBreak", "Level",
            "RepeatEveryPage", "PrintAtBottom", "AnchorHorizontal", "AnchorVertical", "StyleName", "OddStyleName", "EvenStyleName", "NavigateUrl", "Checked", "Angle", "PrintOn",
            "DisplayName", "PaperKind", "Landscape", "PageWidth", "PageHeight", "Margins", "ReportUnit", "Version", "DataMember", "FilterString", "PrinterName" };
        static readonly (string prop, string champ)[] Styles = { ("BackColor", "back"), ("ForeColor", "fore"), ("BorderColor", "border"), ("Font", "font"), ("Borders", "borders"), ("BorderWidth", "bw"), ("BorderDashStyle", "bds"), ("Padding", "pad"), ("TextAlignment", "ta") };
        static readonly string[] ProprStyle = { "Name", "BackColor", "ForeColor", "BorderColor", "Font", "Borders", "BorderWidth", "BorderDashStyle", "Padding", "TextAlignment" };
        static readonly string[] ProprFiligrane = { "Text", "TextDirection", "Font", "ForeColor", "TextTransparency", "ShowBehind", "Image", "ImageTransparency" };

        internal static void Ecrire(XtraReport r, Stream flux)
        {
            var e = Noeud("Rapport", r);
            e.Add(new XElement("Filigrane", Attributs(r.Watermark, ProprFiligrane)));
            foreach (var p in r.Parameters) e.Add(new XElement("Parametre", new XAttribute("Name", p.Name ?? ""), new XAttribute("Description", p.Description ?? ""), new XAttribute("Visible", p.Visible), new XAttribute("Type", p.Type?.FullName ?? "System.String"), new XAttribute("Valeur", Chaine(p.Value) ?? "")));
            foreach (var s in r.StyleSheet) e.Add(new XElement("Style", Attributs(s, ProprStyle)));
            foreach (var c in r.CalculatedFields) e.Add(new XElement("Champ", new XAttribute("Name", c.Name ?? ""), new XAttribute("Expression", c.Expression ?? ""), new XAttribute("DataMember", c.DataMember ?? "")));
            foreach (var b in r.enfants) e.Add(Noeud("Controle", b));
            new XDocument(new XElement(Racine, new XAttribute("Remplacant", "1"), e)).Save(flux);
        }
        static XElement Noeud(string nom, XRControl c)
        {
            var e = new XElement(nom, new XAttribute("Type", c.GetType().Name));
            var t = c.GetType();
            foreach (var n in Props)
            {
                if ((c is Band || c is XRTableRow || c is XRTableCell) && (n == "LocationFloat" || n == "SizeF")) continue;
                if ((n == "PageWidth" || n == "PageHeight") && !(c is XtraReport xr && xr.PaperKind == DevExpress.Drawing.Printing.DXPaperKind.Custom)) continue;
                if (n == "HeightF" && !(c is Band) || n == "Text" && (c is XRRichText || c is Band || c is XRTable || c is XRTableRow) || c is XtraReport && (n == "Visible" || n == "HeightF")) continue;
                var pi = t.GetProperty(n); if (pi == null || !pi.CanWrite || !pi.CanRead) continue;
                var v = Chaine(pi.GetValue(c)); if (v != null) e.Add(new XAttribute(n, v));
            }
            foreach (var (prop, champ) in Styles)
            {
                var v = typeof(XRControl).GetField(champ, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(c);
                if (v != null) e.Add(new XAttribute(prop, Chaine(v)));
            }
            foreach (var b in c.ExpressionBindings) e.Add(new XElement("Expression", new XAttribute("Evenement", b.EventName ?? ""), new XAttribute("Propriete", b.PropertyName ?? ""), new XAttribute("Texte", b.Expression ?? "")));
            foreach (var b in c.DataBindings) e.Add(new XElement("Liaison", new XAttribute("Propriete", b.PropertyName ?? ""), new XAttribute("Membre", b.DataMember ?? ""), new XAttribute("Format", b.FormatString ?? ""), new XAttribute("Parametre", b.Parameter?.Name ?? "")));
            if (c is XRLabel l && (l.Summary.Running != SummaryRunning.None || l.Summary.Func != SummaryFunc.Sum))
                e.Add(new XElement("Resume", new XAttribute("Running", l.Summary.Running), new XAttribute("Func", l.Summary.Func), new XAttribute("FormatString", l.Summary.FormatString ?? ""), new XAttribute("IgnoreNullValues", l.Summary.IgnoreNullValues)));
            if (c is GroupHeaderBand g) foreach (var f in g.GroupFields) e.Add(new XElement("Groupe", new XAttribute("Champ", f.FieldName ?? ""), new XAttribute("Ordre", f.SortOrder)));
            if (c is DetailBand d) foreach (var f in d.SortFields) e.Add(new XElement("Tri", new XAttribute("Champ", f.FieldName ?? ""), new XAttribute("Ordre", f.SortOrder)));
            if (c is XRSubreport s && s.ReportSource != null) { var ms = new MemoryStream(); Ecrire(s.ReportSource, ms); e.Add(new XElement("Sousrapport", XDocument.Parse(System.Text.Encoding.UTF8.GetString(ms.ToArray()).TrimStart('\uFEFF')).Root)); }
            if (!(c is XtraReport)) foreach (var en in c.enfants) e.Add(Noeud("Controle", en));
            return e;
        }
        static IEnumerable<XAttribute> Attributs(object o, string[] noms)
        {
            foreach (var n in noms) { var v = Chaine(o.GetType().GetProperty(n)?.GetValue(o)); if (v != null) yield return new XAttribute(n, v); }
        }
        static string Chaine(object v)
        {
            switch (v)
            {
                case null: return null;
                case string s: return s;
                case Color c: return c.IsEmpty ? null : string.Join(",", c.A, c.R, c.G, c.B);
                case PointFloat p: return F(p.X) + "," + F(p.Y);
                case SizeF z: return F(z.Width) + "," + F(z.Height);
                case DXFont f: return f.Name + "|" + F(f.Size) + "|" + (int)f.Style + "|" + (int)f.Unit;
                case PaddingInfo p: return string.Join(",", p.Left, p.Right, p.Top, p.Bottom) + "," + F(p.Dpi);
                case DXMargins m: return string.Join(",", F(m.Left), F(m.Right), F(m.Top), F(m.Bottom));
                case Image im: { var ms = new MemoryStream(); im.Save(ms, System.Drawing.Imaging.ImageFormat.Png); return Convert.ToBase64String(ms.ToArray()); }
                case BarCodeGeneratorBase g: return g.GetType().Name + "|" + g.CalcCheckSum + "|" + ((g as QRCodeGenerator)?.CompactionMode.ToString() ?? "");
                case IFormattable f: return f.ToString(null, I);
                default: return v.GetType().IsPrimitive || v is Enum ? Convert.ToString(v, I) : null;
            }
        }
        static string F(float f) => f.ToString("R", I);
        static float[] Nombres(string s) => s.Split(',').Select(x => float.Parse(x, I)).ToArray();
        static object Valeur(Type t, string s)
        {
            t = Nullable.GetUnderlyingType(t) ?? t;
            if (t == typeof(string)) return s;
            if (t == typeof(Color)) { var n = s.Split(',').Select(int.Parse).ToArray(); return Color.FromArgb(n[0], n[1], n[2], n[3]); }
            if (t == typeof(PointFloat)) { var n = Nombres(s); return new PointFloat(n[0], n[1]); }
            if (t == typeof(SizeF)) { var n = Nombres(s); return new SizeF(n[0], n[1]); }
            if (t == typeof(DXFont)) { var n = s.Split('|'); return new DXFont(n[0], float.Parse(n[1], I), (DXFontStyle)int.Parse(n[2]), (DXGraphicsUnit)int.Parse(n[3])); }
            if (t == typeof(PaddingInfo)) { var n = Nombres(s); return new PaddingInfo((int)n[0], (int)n[1], (int)n[2], (int)n[3], n[4]); }
            if (t == typeof(DXMargins)) { var n = Nombres(s); return new DXMargins(n[0], n[1], n[2], n[3]); }
            if (t == typeof(Image) || t == typeof(ImageSource)) { var im = System.Drawing.Image.FromStream(new MemoryStream(Convert.FromBase64String(s))); return t == typeof(Image) ? (object)im : new ImageSource(im); }
            if (t == typeof(BarCodeGeneratorBase))
            {
                var n = s.Split('|'); var g = (BarCodeGeneratorBase)Activator.CreateInstance(typeof(BarCodeGeneratorBase).Assembly.GetType("DevExpress.XtraPrinting.BarCode." + n[0]) ?? typeof(Code128Generator));
                g.CalcCheckSum = bool.Parse(n[1]); if (g is QRCodeGenerator q && n[2] != "") q.CompactionMode = (QRCodeCompactionMode)Enum.Parse(typeof(QRCodeCompactionMode), n[2]);
                return g;
            }
            if (t.IsEnum) return Enum.Parse(t, s);
            return Convert.ChangeType(s, t, I);
        }
        static void Appliquer(object o, XElement e)
        {
            foreach (var a in e.Attributes())
            {
                if (a.Name == "Type") continue;
                var pi = o.GetType().GetProperty(a.Name.LocalName);
                if (pi == null || !pi.CanWrite) continue;
                try { pi.SetValue(o, Valeur(pi.PropertyType, a.Value)); } catch (Exception) { }
            }
        }

        internal static void Lire(XtraReport r, Stream flux)
        {
            XElement rap;
            try
            {
                var doc = XDocument.Load(flux);
                // Only XML with this root element and its Remplacant attribute is accepted, so a
                // layout that DevExpress itself saved is not loaded here, though DevExpress reads
                // it.
                if (doc.Root?.Name != Racine || doc.Root.Attribute("Remplacant") == null) return;
                rap = doc.Root.Element("Rapport");
                if (rap == null) return;
                foreach (var c in rap.Elements("Controle")) if (Creer(c) == null) return;
            }
            catch (Exception) { return; }
            Charger(r, rap);
        }
        static void Charger(XtraReport r, XElement rap)
        {
            foreach (var b in r.enfants.ToList()) { r.enfants.Remove(b); b.Parent = null; }
            r.StyleSheet.Clear(); r.CalculatedFields.Clear();
            var ru = (string)rap.Attribute("ReportUnit"); if (ru != null) r.ReportUnit = (ReportUnit)Enum.Parse(typeof(ReportUnit), ru);
            Appliquer(r, rap);
            var f = rap.Element("Filigrane"); if (f != null) Appliquer(r.Watermark, f);
            foreach (var p in rap.Elements("Parametre"))
            {
                var nom = (string)p.Attribute("Name"); var par = r.Parameters[nom];
                if (par == null) { par = new Parameter { Name = nom }; r.Parameters.Add(par); }
                par.Description = (string)p.Attribute("Description"); par.Visible = (bool)p.Attribute("Visible");
                par.Type = Type.GetType((string)p.Attribute("Type")) ?? typeof(string);
                if (par.Value == null && (string)p.Attribute("Valeur") != "") par.ValueInfo = (string)p.Attribute("Valeur");
            }
            foreach (var s in rap.Elements("Style")) { var st = new XRControlStyle(); Appliquer(st, s); r.StyleSheet.Add(st); }
            foreach (var c in rap.Elements("Champ")) r.CalculatedFields.Add(new CalculatedField((string)c.Attribute("DataMember"), (string)c.Attribute("Name"), (string)c.Attribute("Expression")));
            foreach (var c in rap.Elements("Controle")) Ajouter(r, Creer(c));
            var tous = r.AllControls<XRControl>().Where(c => !string.IsNullOrEmpty(c.Name)).GroupBy(c => c.Name).ToDictionary(g => g.Key, g => g.First());
            for (var t = r.GetType(); t != typeof(XtraReport) && t != null; t = t.BaseType)
                foreach (var fi in t.GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly))
                {
                    if (typeof(XRControl).IsAssignableFrom(fi.FieldType) && tous.TryGetValue(fi.Name, out var c) && fi.FieldType.IsInstanceOfType(c)) fi.SetValue(r, c);
                    else if (fi.FieldType == typeof(Parameter) && r.Parameters[fi.Name] != null) fi.SetValue(r, r.Parameters[fi.Name]);
                }
        }
        static void Ajouter(XRControl parent, XRControl c) { parent.enfants.Add(c); c.Parent = parent; }
        static XRControl Creer(XElement e)
        {
            var t = typeof(XRControl).Assembly.GetType("DevExpress.XtraReports.UI." + (string)e.Attribute("Type"));
            if (t == null || !typeof(XRControl).IsAssignableFrom(t)) return null;
            var c = (XRControl)Activator.CreateInstance(t);
            Appliquer(c, e);
            foreach (var x in e.Elements("Expression")) c.ExpressionBindings.Add(new ExpressionBinding((string)x.Attribute("Evenement"), (string)x.Attribute("Propriete"), (string)x.Attribute("Texte")));
            foreach (var x in e.Elements("Liaison")) c.DataBindings.Add(new XRBinding((string)x.Attribute("Propriete"), null, (string)x.Attribute("Membre"), (string)x.Attribute("Format")));
            var res = e.Element("Resume");
            if (res != null && c is XRLabel l) { l.Summary = new XRSummary((SummaryRunning)Enum.Parse(typeof(SummaryRunning), (string)res.Attribute("Running")), (SummaryFunc)Enum.Parse(typeof(SummaryFunc), (string)res.Attribute("Func")), (string)res.Attribute("FormatString")) { IgnoreNullValues = (bool)res.Attribute("IgnoreNullValues") }; }
            foreach (var x in e.Elements("Groupe")) ((GroupHeaderBand)c).GroupFields.Add(new GroupField((string)x.Attribute("Champ"), (XRColumnSortOrder)Enum.Parse(typeof(XRColumnSortOrder), (string)x.Attribute("Ordre"))));
            foreach (var x in e.Elements("Tri")) ((DetailBand)c).SortFields.Add(new GroupField((string)x.Attribute("Champ"), (XRColumnSortOrder)Enum.Parse(typeof(XRColumnSortOrder), (string)x.Attribute("Ordre"))));
            var sr = e.Element("Sousrapport")?.Element(Racine)?.Element("Rapport");
            if (sr != null && c is XRSubreport s) { var r = new XtraReport(); Charger(r, sr); s.ReportSource = r; }
            foreach (var x in e.Elements("Controle")) { var en = Creer(x); if (en == null) throw new FormatException(); Ajouter(c, en); }
            return c;
        }
    }
}
