// Stand-in for DevExpress reporting (not served): the layout engine (bands per row, groups, summaries, page breaks, growing text) and the expression evaluator.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Linq;
using DevExpress.Drawing.Printing;
using DevExpress.XtraPrinting;
using DevExpress.XtraPrinting.Drawing;

namespace DevExpress.XtraReports.UI
{
    internal sealed class Moteur
    {
        internal sealed class Etat
        {
            public object Rangee; public List<object> Rangees; public int Index = -1, Ligne; public bool DansDetail;
            public readonly List<(int debut, int fin)> Groupes = new List<(int, int)>();
            public int DebutPage;
        }
        internal sealed class Flux { public PageList Pages; public Page Page; public float Y, YMax, Haut; public Action Saut; public bool Vide = true; }

        readonly XtraReport R; readonly float k; readonly Etat E = new Etat(); Flux F; readonly float x0;
        readonly Moteur parent; readonly List<Band> repetes = new List<Band>();
        bool sautEnAttente;
        public Moteur(XtraReport r, Moteur parent = null, float x0 = 0)
        {
            R = r; this.parent = parent; this.x0 = x0;
            k = 72f / r.Dpi;
        }
        T B<T>() where T : Band => R.Bands.OfType<T>().FirstOrDefault(b => b.Visible);

        public void Produire()
        {
            var anc = R.etat; R.etat = E;
            try
            {
                R.Pages.Clear();
                F = new Flux { Pages = R.Pages };
                var t = R.TaillePage;
                F.Saut = () => { FinPage(); NouvellePage(t); };
                if (!R.OnBeforePrint()) return;
                PreparerLignes();
                NouvellePage(t);
                Corps();
                FinPage();
                int n = R.Pages.Count;
                foreach (var p in R.Pages) foreach (var b in p.Bricks.Where(b => b.Info != PageInfo.None)) b.Lignes = Coupe(b, b.Text = TextePage(b, p.Index, n));
                R.OnAfterPrint();
            }
            finally { R.etat = anc; }
        }

        void NouvellePage(SizeF t)
        {
            F.Page = new Page { Taille = new SizeF(t.Width * k, t.Height * k) };
            if (!string.IsNullOrEmpty(R.Watermark.Text) || R.Watermark.Image != null) F.Page.Filigrane = R.Watermark;
            else if (R.Watermarks.Count > 0) F.Page.Filigrane = R.Watermarks[0];
            F.Pages.Add(F.Page);
            F.Vide = true;
            E.DebutPage = Math.Max(0, E.Index);
            var tm = B<TopMarginBand>(); var bm = B<BottomMarginBand>();
            if (tm != null) { F.Y = 0; F.YMax = R.Margins.Top * k; Poser(tm, true); }
            if (bm != null) { F.Y = (t.Height - R.Margins.Bottom) * k; F.YMax = t.Height * k; Poser(bm, true); }
            F.Y = R.Margins.Top * k; F.YMax = (t.Height - R.Margins.Bottom) * k;
            var pf = B<PageFooterBand>();
            if (pf != null) F.YMax -= pf.HeightF * k;
            F.Haut = F.Y;
            var ph = B<PageHeaderBand>();
            if (!rhFait) { rhFait = true; F.Vide = true; Bande(B<ReportHeaderBand>()); }
            if (ph != null) Poser(ph, true);
            foreach (var g in repetes.ToList()) Poser(g, true);
            F.Vide = true;
        }
        void FinPage()
        {
            var pf = B<PageFooterBand>();
            if (pf != null) { F.Y = F.YMax; F.YMax += pf.HeightF * k; Poser(pf, true); }
        }

        bool rhFait;
        float X0 => x0 + (parent == null ? R.Margins.Left * k : 0);
        void PreparerLignes()
        {
            if (E.Rangees != null) return;
            var lignes = Lignes(R); vide = lignes != null && lignes.Count == 0;
            var gh = R.Bands.OfType<GroupHeaderBand>().Where(b => b.Visible).OrderByDescending(b => b.Level).ToList();
            if (lignes != null)
            {
                IOrderedEnumerable<object> o = null;
                foreach (var f in gh.SelectMany(g => g.GroupFields).Concat(B<DetailBand>()?.SortFields ?? Enumerable.Empty<GroupField>()).Where(f => f.SortOrder != XRColumnSortOrder.None))
                {
                    Func<object, object> cle = x => Champ(R, x, f.FieldName); var c = new Comp();
                    o = o == null ? (f.SortOrder == XRColumnSortOrder.Ascending ? lignes.OrderBy(cle, c) : lignes.OrderByDescending(cle, c))
                                  : (f.SortOrder == XRColumnSortOrder.Ascending ? o.ThenBy(cle, c) : o.ThenByDescending(cle, c));
                }
                if (o != null) lignes = o.ToList();
            }
            E.Rangees = lignes ?? new List<object> { null };
            if (E.Rangees.Count > 0) { E.Index = 0; E.Rangee = E.Rangees[0]; }
        }
        bool vide;
        void Corps()
        {
            PreparerLignes();
            if (!rhFait) { rhFait = true; Bande(B<ReportHeaderBand>()); }
            var gh = R.Bands.OfType<GroupHeaderBand>().Where(b => b.Visible).OrderByDescending(b => b.Level).ToList();
            if (!vide)
            {
                var gf = R.Bands.OfType<GroupFooterBand>().Where(b => b.Visible).ToList();
                var seuls = gf.Where(f => !gh.Any(h => h.Level == f.Level)).OrderBy(f => f.Level).ToList();
                Groupes(gh, gf, 0, 0, E.Rangees.Count);
                foreach (var f in seuls) Bande(f);
            }
            var rf = B<ReportFooterBand>();
            if (rf != null && rf.PrintAtBottom && !sautEnAttente) F.Y = Math.Max(F.Y, F.YMax - rf.HeightF * k);
            Bande(rf);
        }
        void Groupes(List<GroupHeaderBand> gh, List<GroupFooterBand> gf, int niv, int debut, int fin)
        {
            if (niv == gh.Count)
            {
                var det = B<DetailBand>();
                for (int i = debut; i < fin; i++)
                {
                    E.Index = i; E.Rangee = E.Rangees[i]; E.Ligne = i - debut; E.DansDetail = true;
                    try { Bande(det); } finally { E.DansDetail = false; }
                }
                return;
            }
            var g = gh[niv]; var pied = gf.FirstOrDefault(f => f.Level == g.Level);
            var parts = new List<List<object>>();
            for (int a0 = debut; a0 < fin;)
            {
                int b0 = a0 + 1;
                object[] cle = g.GroupFields.Select(f => Champ(R, E.Rangees[a0], f.FieldName)).ToArray();
                while (b0 < fin && g.GroupFields.Select(f => Champ(R, E.Rangees[b0], f.FieldName)).SequenceEqual(cle, new Comp())) b0++;
                parts.Add(E.Rangees.GetRange(a0, b0 - a0)); a0 = b0;
            }
            var ss = g.SortingSummary;
            if (ss.Enabled && ss.SortOrder != XRColumnSortOrder.None)
            {
                var cles = parts.ToDictionary(p => p, p => g.Tri(p.Select(x => Champ(R, x, ss.FieldName)).ToList()));
                parts = (ss.SortOrder == XRColumnSortOrder.Ascending ? parts.OrderBy(p => cles[p], new Comp()) : parts.OrderByDescending(p => cles[p], new Comp())).ToList();
                int n = debut; foreach (var p in parts) foreach (var x in p) E.Rangees[n++] = x;
            }
            int a = debut;
            foreach (var part in parts)
            {
                int b = a + part.Count;
                E.Groupes.Add((a, b));
                E.Index = a; E.Rangee = E.Rangees[a];
                if (g.PageBreak == PageBreak.BeforeBand || (g.PageBreak == PageBreak.BeforeBandExceptFirstEntry && a != debut)) Saut();
                Bande(g);
                if (g.RepeatEveryPage) repetes.Add(g);
                Groupes(gh, gf, niv + 1, a, b);
                repetes.Remove(g);
                E.Index = b - 1; E.Rangee = E.Rangees[b - 1];
                Bande(pied);
                E.Groupes.RemoveAt(E.Groupes.Count - 1);
                if (g.PageBreak == PageBreak.AfterBand || (g.PageBreak == PageBreak.AfterBandExceptLastEntry && b < fin)) sautEnAttente = true;
                a = b;
            }
        }
        void Saut() { sautEnAttente = false; if (parent != null) parent.Saut(); else if (!F.Vide) F.Saut(); }

        void Bande(Band b)
        {
            if (b == null || !b.Visible) return;
            if (sautEnAttente) Saut();
            if (b.PageBreak == PageBreak.BeforeBand && !(b is GroupHeaderBand)) Saut();
            if (!Preparer(b)) return;
            var items = b.enfants.Where(c => c.Visible).OrderBy(c => c.TopF).ToList();
            int seg = 0; float dy = 0;
            for (int i = 0; i <= items.Count; i++)
            {
                var c = i < items.Count ? items[i] : null;
                if (c != null && !(c is XRSubreport) && !(c is XRPageBreak)) continue;
                float hautSeg = (c?.TopF ?? Math.Max(b.HeightF, items.Count == 0 ? 0 : items.Max(z => z.BottomF))) - dy;
                Placer(b, items.Skip(seg).Take(i - seg).Where(z => !(z is XRSubreport) && !(z is XRPageBreak)).ToList(), dy, Math.Max(0, hautSeg), c == null);
                if (c is XRPageBreak) { Saut(); dy = c.TopF; }
                else if (c is XRSubreport s && s.ReportSource != null)
                {
                    var sr = s.ReportSource; var m = new Moteur(sr, this, X0 + s.LeftF * k) { F = F };
                    var anc = sr.etat; sr.etat = m.E;
                    try { if (sr.OnBeforePrint()) m.Corps(); } finally { sr.etat = anc; }
                    dy = c.BottomF;
                }
                seg = i + 1;
            }
            b.OnAfterPrint();
            if (b.PageBreak == PageBreak.AfterBand && !(b is GroupHeaderBand)) sautEnAttente = true;
        }

        bool Preparer(XRControl c)
        {
            if (!c.Visible) return false;
            Lier(c);
            if (!c.OnBeforePrint()) return false;
            foreach (var e in c.enfants.ToList()) e.imprime = Preparer(e);
            return true;
        }

        sealed class Bloc { public XRControl C; public float H, Y; public List<float> Rangs; }
        Bloc Mesurer(XRControl c)
        {
            var bl = new Bloc { C = c, H = c.HeightF, Y = c.TopF };
            if (c is XRTable t)
            {
                bl.Rangs = new List<float>();
                foreach (var r in t.Rows)
                {
                    float hr = r.HeightF;
                    if (r.imprime) foreach (var ce in r.Cells.Where(z => z.imprime)) hr = Ajuste(ce, hr, ce.WidthF);
                    bl.Rangs.Add(r.imprime ? hr : 0);
                }
                bl.H = bl.Rangs.Sum();
            }
            else if (c is XRLabel || c is XRRichText) bl.H = Ajuste(c, c.HeightF, c.WidthF);
            else if (c is XRPanel)
            {
                var bs = Pile(c.enfants.Where(z => z.imprime).ToList());
                float fond = bs.Count == 0 ? 0 : bs.Max(z => z.Y + z.H), orig = c.enfants.Count == 0 ? 0 : c.enfants.Max(z => z.BottomF);
                bl.H = Math.Max(c.HeightF + fond - orig, c.CanShrink ? fond : c.HeightF);
            }
            return bl;
        }
        float Ajuste(XRControl c, float h, float w)
        {
            if (!c.CanGrow && !c.CanShrink) return h;
            var p = c.Padding; float kp = 1f / p.Dpi * R.Dpi;
            var lignes = Lignes(c, (w - (p.Left + p.Right) * kp) * k);
            float besoin = (lignes.Length == 0 ? 0 : lignes.Length * Rendu.Hauteur(c.Font)) / k + (p.Top + p.Bottom) * kp;
            if (c.CanGrow && besoin > h + 0.01f) return besoin;
            if (c.CanShrink && besoin < h) return lignes.Length == 0 ? 0 : besoin;
            return h;
        }
        List<Bloc> Pile(List<XRControl> cs)
        {
            var bs = cs.OrderBy(c => c.TopF).Select(Mesurer).ToList();
            foreach (var b in bs)
            {
                float dec = 0;
                foreach (var a in bs) { if (a == b) break; float croit = a.Y + a.H - a.C.BottomF; if (a.C.BottomF <= b.C.TopF + 0.01f && croit > dec) dec = croit; }
                b.Y = b.C.TopF + dec;
            }
            return bs;
        }
        void Placer(Band b, List<XRControl> cs, float dy, float haut, bool dernier)
        {
            var bs = Pile(cs.Where(c => c.imprime).ToList());
            float fond = bs.Count == 0 ? 0 : bs.Max(z => z.Y + z.H) - dy, orig = cs.Count == 0 ? 0 : cs.Max(z => z.BottomF) - dy;
            float h = Math.Max(haut + Math.Max(0, fond - orig), fond);
            if (b is MarginBand) h = haut;
            bool fixe = b is MarginBand || b is PageFooterBand || b is PageHeaderBand;
            if (!fixe && F.Y + h * k > F.YMax + 0.01f && !F.Vide) Saut();
            float y = F.Y, x = X0;
            var pg = F.Page;
            if (b.BackColor.A > 0 && b.BackColor != Color.Transparent) pg.Bricks.Add(new Brick { Rect = new RectangleF(x, y, b.WidthF * k, h * k), Fond = b.BackColor });
            foreach (var bl in bs) Emettre(pg, bl, x, y - dy * k);
            F.Y += h * k;
            if (!fixe && h > 0) { F.Vide = false; }
        }
        void Poser(Band b, bool fixe)
        {
            if (!Preparer(b)) return;
            Placer(b, b.enfants.ToList(), 0, b.HeightF, true);
            b.OnAfterPrint();
        }

        void Emettre(Page pg, Bloc bl, float x, float y)
        {
            var c = bl.C; var r = new RectangleF(x + c.LeftF * k, y + bl.Y * k, c.WidthF * k, bl.H * k);
            if (c is XRTable t)
            {
                Cadre(pg, c, r, false); float yy = r.Y; int i = 0;
                foreach (var row in t.Rows)
                {
                    float hr = bl.Rangs[i++] * k;
                    if (row.imprime) foreach (var ce in row.Cells.Where(z => z.imprime)) Texte(pg, ce, new RectangleF(r.X + ce.LeftF * k, yy, ce.WidthF * k, hr));
                    yy += hr;
                }
                return;
            }
            if (c is XRPanel)
            {
                Cadre(pg, c, r, false);
                foreach (var e in Pile(c.enfants.Where(z => z.imprime).ToList())) Emettre(pg, e, r.X, r.Y);
                return;
            }
            if (c is XRLine l)
            {
                var br = new Brick { Rect = r, Source = c, Encre = c.ForeColor, EpTrait = l.LineWidth * 72f / 96f, Trait = (int)l.LineDirection };
                pg.Bricks.Add(br); return;
            }
            if (c is XRPictureBox pb)
            {
                Cadre(pg, c, r, false);
                // In this stub, ImageUrl is read only as a path to an existing local file, so a
                // web address leaves the picture empty. DevExpress can also load the image from a
                // URL.
                var im = pb.Image ?? (string.IsNullOrEmpty(pb.ImageUrl) || !System.IO.File.Exists(pb.ImageUrl) ? null : System.Drawing.Image.FromFile(pb.ImageUrl));
                if (im != null) pg.Bricks.Add(new Brick { Rect = r, Source = c, Image = im, Mode = pb.Sizing, Value = c.Tag, Tag = c.Tag });
                return;
            }
            if (c is XRBarCode bc)
            {
                Cadre(pg, c, r, false);
                var im = CodeBarre.Image(bc, r, out float ht); float bx = r.X, bw = r.Width;
                if (im != null)
                {
                    var p = bc.Padding; float kp = 72f / p.Dpi; bool deuxD = im.Height > 1;
                    var z = new RectangleF(r.X + p.Left * kp, r.Y + p.Top * kp, r.Width - (p.Left + p.Right) * kp, r.Height - (p.Top + p.Bottom) * kp - ht);
                    float mw = bc.AutoModule ? (deuxD ? Math.Min(z.Width / im.Width, z.Height / im.Height) : z.Width / im.Width) : bc.Module * k;
                    float w = im.Width * mw, hh = deuxD ? im.Height * mw : z.Height; var a = bc.Alignment.ToString();
                    float xx = a.EndsWith("Center") ? z.X + (z.Width - w) / 2 : a.EndsWith("Right") ? z.Right - w : z.X;
                    pg.Bricks.Add(new Brick { Rect = new RectangleF(xx, z.Y, w, hh), Source = c, Image = im, Mode = ImageSizeMode.StretchImage, Net = true, Text = bc.Text });
                    bx = xx; bw = w;
                }
                if (bc.ShowText && ht > 0) pg.Bricks.Add(new Brick { Rect = new RectangleF(bx, r.Bottom - ht, bw, ht), Zone = new RectangleF(bx, r.Bottom - ht, bw, ht), Police = c.Font, Encre = c.ForeColor, Align = TextAlignment.TopCenter, Lignes = new[] { bc.Text ?? "" }, Text = bc.Text });
                return;
            }
            if (c is XRLabel || c is XRRichText) { Texte(pg, c, r); return; }
            if (!(c is XRSubreport || c is XRPageBreak)) Cadre(pg, c, r, false);
        }
        Brick Cadre(Page pg, XRControl c, RectangleF r, bool garder)
        {
            var br = new Brick { Rect = r, Source = c, Fond = c.BackColor, Bord = c.BorderColor, Bords = c.Borders, EpBord = c.BorderWidth * 72f / 96f, StyleBord = c.BorderDashStyle, Value = c.Tag, Tag = c.Tag, Url = c.NavigateUrl };
            if (garder || br.Bords != BorderSide.None || (br.Fond.A > 0 && br.Fond != Color.Transparent)) pg.Bricks.Add(br);
            return br;
        }
        void Texte(Page pg, XRControl c, RectangleF r)
        {
            var br = Cadre(pg, c, r, true);
            var p = c.Padding; float kp = 72f / p.Dpi;
            br.Zone = new RectangleF(r.X + p.Left * kp, r.Y + p.Top * kp, Math.Max(0, r.Width - (p.Left + p.Right) * kp), Math.Max(0, r.Height - (p.Top + p.Bottom) * kp));
            br.Police = c.Font; br.Encre = c.ForeColor; br.Align = c.TextAlignment; br.Text = c.Text; br.Brute = (c as XRLabel)?.Value;
            if (c is XRPageInfo pi && pi.PageInfo != PageInfo.None) { br.Info = pi.PageInfo; br.Fmt = pi.TextFormatString; br.Lignes = new string[0]; br.Text = ""; }
            else br.Lignes = Lignes(c, br.Zone.Width);
        }
        string[] Lignes(XRControl c, float largeur)
        {
            string s = c is XRCheckBox cb ? (cb.Checked ? "[X] " : "[ ] ") + c.Text : c.Text;
            if (c is XRLabel l && string.IsNullOrEmpty(s)) s = l.NullValueText;
            if (c is XRRichText rt && string.IsNullOrEmpty(s)) s = rt.NullValueText;
            bool multi = c is XRRichText || (c as XRLabel)?.Multiline == true, wrap = c is XRRichText || (c as XRLabel)?.WordWrap != false;
            return Rendu.Couper(s ?? "", c.Font, largeur, multi, wrap);
        }
        static string[] Coupe(Brick b, string s) => Rendu.Couper(s, b.Police, b.Zone.Width, false, true);
        static string TextePage(Brick b, int index, int total)
        {
            int n = index + 1;
            object v = b.Info == PageInfo.DateTime ? (object)DateTime.Now : b.Info == PageInfo.UserName ? Environment.UserName : b.Info == PageInfo.RomLowNumber ? Romain(n).ToLowerInvariant() : b.Info == PageInfo.RomHiNumber ? Romain(n) : (object)n;
            string f = string.IsNullOrEmpty(b.Fmt) ? (b.Info == PageInfo.NumberOfTotal ? "{0} / {1}" : "{0}") : b.Fmt;
            try { return string.Format(CultureInfo.CurrentCulture, f, v, total); } catch (FormatException) { return Convert.ToString(v); }
        }
        static string Romain(int n) { string[] m = { "M", "CM", "D", "CD", "C", "XC", "L", "XL", "X", "IX", "V", "IV", "I" }; int[] v = { 1000, 900, 500, 400, 100, 90, 50, 40, 10, 9, 5, 4, 1 }; var s = ""; for (int i = 0; i < v.Length; i++) while (n >= v[i]) { s += m[i]; n -= v[i]; } return s; }

        // Bindings and summaries
        void Lier(XRControl c)
        {
            var l = c as XRLabel;
            foreach (var b in c.DataBindings.ToList())
            {
                object v = b.Parameter != null ? b.Parameter.Value : Champ(R, E.Rangee, b.DataMember);
                if (l != null && b.PropertyName == "Text" && l.Summary.Running != SummaryRunning.None)
                    v = Resume(l, l.Summary.Func, Portee(l).Select(x => Champ(R, x, b.DataMember)).ToList());
                if (l != null) v = l.OnEvaluateBinding(b, v);
                Affecter(c, b.PropertyName, v, string.IsNullOrEmpty(b.FormatString) ? l?.Summary.Running != SummaryRunning.None ? l?.Summary.FormatString : null : b.FormatString);
            }
            foreach (var b in c.ExpressionBindings.ToList())
            {
                if (b.EventName != "BeforePrint" && b.EventName != "PrintOnPage" && !string.IsNullOrEmpty(b.EventName)) continue;
                var ex = Expr.Analyser(b.Expression ?? "");
                object v;
                if (l != null && ex.Agregat)
                {
                    var vals = new List<object>();
                    v = ex.Eval(new Ctx(this, E.Rangee, () => Portee(l), vals));
                    if (l.HasSummaryResult || l.Summary.Func == SummaryFunc.Custom) { l.OnSummaryReset(); var e = l.OnSummaryGetResult(vals); if (e.Handled) v = e.Result; }
                }
                else v = ex.Eval(new Ctx(this, E.Rangee, () => Portee(c as XRLabel), null));
                Affecter(c, b.PropertyName, v, null);
            }
        }
        void Affecter(XRControl c, string prop, object v, string fmt)
        {
            if (v is DBNull) v = null;
            if (prop == "Text" && c is XRLabel l) { l.SetValeur(v, Formater(v, string.IsNullOrEmpty(fmt) ? l.TextFormatString : fmt)); return; }
            if (prop == "Text" && c is XRBarCode bc) { bc.Text = Convert.ToString(v, CultureInfo.CurrentCulture) ?? ""; return; }
            if (prop == "Rtf" && c is XRRichText rt) { rt.Rtf = v as string; return; }
            var pi = c.GetType().GetProperty(prop); if (pi == null || !pi.CanWrite) return;
            try
            {
                var t = pi.PropertyType;
                if (t == typeof(string)) pi.SetValue(c, Formater(v, fmt));
                else if (t == typeof(Color)) pi.SetValue(c, v is Color col ? col : v == null ? Color.Empty : ColorTranslator.FromHtml(v.ToString()));
                else if (t == typeof(Image) || t == typeof(ImageSource)) { var im = v as Image ?? (v is byte[] by && by.Length > 0 ? Image.FromStream(new System.IO.MemoryStream(by)) : null); pi.SetValue(c, t == typeof(Image) ? (object)im : im == null ? null : new ImageSource(im)); }
                else if (v != null) pi.SetValue(c, t.IsEnum ? Enum.Parse(t, v.ToString()) : Convert.ChangeType(v, Nullable.GetUnderlyingType(t) ?? t, CultureInfo.InvariantCulture));
            }
            catch (Exception) { }
        }
        internal static string Formater(object v, string fmt)
        {
            if (v == null || v is DBNull) return "";
            if (string.IsNullOrEmpty(fmt)) return v is IFormattable f0 && !(v is Enum) ? f0.ToString(null, CultureInfo.CurrentCulture) : v.ToString();
            try { return fmt.Contains("{") ? string.Format(CultureInfo.CurrentCulture, fmt, v) : v is IFormattable f ? f.ToString(fmt, CultureInfo.CurrentCulture) : v.ToString(); }
            catch (FormatException) { return v.ToString(); }
        }
        IEnumerable<object> Portee(XRLabel c)
        {
            var s = c?.Summary ?? new XRSummary(); bool det = c?.Band is DetailBand && E.DansDetail;
            int debut = 0, fin = E.Rangees.Count;
            switch (s.Running)
            {
                case SummaryRunning.None: if (det) { debut = Math.Max(0, E.Index); fin = debut + 1; } else if (E.Groupes.Count > 0) (debut, fin) = E.Groupes.Last(); break;
                case SummaryRunning.Group: if (E.Groupes.Count > 0) (debut, fin) = E.Groupes.Last(); if (det) fin = E.Index + 1; break;
                case SummaryRunning.Page: debut = Math.Min(E.DebutPage, Math.Max(0, E.Index)); fin = E.Index + 1; break;
                case SummaryRunning.Report: if (det) fin = E.Index + 1; break;
            }
            for (int i = debut; i < fin && i < E.Rangees.Count; i++) yield return E.Rangees[i];
        }
        object Resume(XRLabel l, SummaryFunc f, List<object> vals)
        {
            if (l.Summary.IgnoreNullValues) vals = vals.Where(v => v != null && !(v is DBNull)).ToList();
            l.OnSummaryReset();
            object r = Agreger(f, vals);
            if (l.HasSummaryResult || f == SummaryFunc.Custom) { var e = l.OnSummaryGetResult(vals); if (e.Handled) r = e.Result; }
            return r;
        }
        internal static object Agreger(SummaryFunc f, List<object> vals)
        {
            var nn = vals.Where(v => v != null && !(v is DBNull)).ToList();
            decimal D(object v) { try { return Convert.ToDecimal(v, CultureInfo.CurrentCulture); } catch { return 0m; } }
            switch (f)
            {
                case SummaryFunc.Sum: case SummaryFunc.RunningSum: return nn.Sum(D);
                case SummaryFunc.DSum: return nn.Distinct().Sum(D);
                case SummaryFunc.Count: return vals.Count;
                case SummaryFunc.DCount: return nn.Distinct().Count();
                case SummaryFunc.RecordNumber: return vals.Count;
                case SummaryFunc.Avg: return nn.Count == 0 ? (object)null : nn.Average(D);
                case SummaryFunc.DAvg: return nn.Count == 0 ? (object)null : nn.Distinct().Average(D);
                case SummaryFunc.Min: return nn.Count == 0 ? null : nn.OrderBy(v => v, new Comp()).First();
                case SummaryFunc.Max: return nn.Count == 0 ? null : nn.OrderBy(v => v, new Comp()).Last();
                case SummaryFunc.Median: { var s = nn.Select(D).OrderBy(v => v).ToList(); return s.Count == 0 ? (object)null : s.Count % 2 == 1 ? s[s.Count / 2] : (s[s.Count / 2 - 1] + s[s.Count / 2]) / 2; }
                case SummaryFunc.Custom: return null;
                default: { var s = nn.Select(v => (double)D(v)).ToList(); if (s.Count < 2) return 0d; double m = s.Average(), var = s.Sum(v => (v - m) * (v - m)) / (f == SummaryFunc.VarP || f == SummaryFunc.StdDevP || f == SummaryFunc.DVarP || f == SummaryFunc.DStdDevP ? s.Count : s.Count - 1); return f.ToString().Contains("Std") ? Math.Sqrt(var) : var; }
            }
        }

        // Data access
        internal static List<object> Lignes(XtraReportBase r)
        {
            object ds = r.DataSource;
            if (ds is DevExpress.DataAccess.ObjectBinding.ObjectDataSource ods) ds = ods.DataSource;
            if (ds == null) return null;
            if (ds is Type) return new List<object>();
            if (!string.IsNullOrEmpty(r.DataMember))
            {
                if (ds is DataSet dset && dset.Tables.Contains(r.DataMember)) ds = dset.Tables[r.DataMember];
                else if (!(ds is IEnumerable) || ds is string) ds = Champ(null, ds, r.DataMember) ?? ds;
            }
            if (ds is DataSet dst) ds = dst.Tables.Count > 0 ? dst.Tables[0] : null;
            if (ds is DataTable dt) ds = dt.DefaultView;
            if (ds is IListSource ls) ds = ls.GetList();
            if (ds is string || !(ds is IEnumerable e)) return new List<object> { ds };
            return e.Cast<object>().ToList();
        }
        internal static object Champ(XtraReport r, object row, string chemin)
        {
            if (string.IsNullOrEmpty(chemin)) return row;
            if (r != null)
            {
                if (chemin.StartsWith("Parameters.")) return r.Parameters[chemin.Substring(11)]?.Value;
                var cf = r.CalculatedFields[chemin];
                if (cf != null) return Expr.Analyser(cf.Expression ?? "").Eval(new Ctx(null, row, () => Enumerable.Empty<object>(), null) { Rapport = r });
            }
            object v = row; var parts = chemin.Split('.');
            for (int i = 0; i < parts.Length; i++)
            {
                if (v == null || v is DBNull) return null;
                if (Membre(v, parts[i], out object n)) v = n;
                else if (i == 0 && parts.Length > 1) continue;
                else return null;
            }
            return v;
        }
        static bool Membre(object o, string nom, out object v)
        {
            v = null;
            switch (o)
            {
                case DataRowView drv: if (drv.Row.Table.Columns.Contains(nom)) { v = drv[nom]; return true; } return false;
                case DataRow dr: if (dr.Table.Columns.Contains(nom)) { v = dr[nom]; return true; } return false;
                case IDictionary d: if (d.Contains(nom)) { v = d[nom]; return true; } return false;
            }
            var t = o.GetType();
            var p = t.GetProperty(nom) ?? t.GetProperties().FirstOrDefault(z => string.Equals(z.Name, nom, StringComparison.OrdinalIgnoreCase));
            if (p != null && p.GetIndexParameters().Length == 0) { v = p.GetValue(o); return true; }
            var f = t.GetField(nom) ?? t.GetFields().FirstOrDefault(z => string.Equals(z.Name, nom, StringComparison.OrdinalIgnoreCase));
            if (f != null) { v = f.GetValue(o); return true; }
            var pd = TypeDescriptor.GetProperties(o).Find(nom, true);
            if (pd != null) { v = pd.GetValue(o); return true; }
            return false;
        }
        internal sealed class Comp : IComparer<object>, IEqualityComparer<object>
        {
            public int Compare(object a, object b)
            {
                if (a is DBNull) a = null; if (b is DBNull) b = null;
                if (a == null || b == null) return a == null ? (b == null ? 0 : -1) : 1;
                if (Expr.Num(a) && Expr.Num(b)) return Convert.ToDecimal(a).CompareTo(Convert.ToDecimal(b));
                if (a.GetType() == b.GetType() && a is IComparable c) return c.CompareTo(b);
                return string.Compare(a.ToString(), b.ToString(), StringComparison.CurrentCulture);
            }
            public new bool Equals(object a, object b) => Compare(a, b) == 0;
            public int GetHashCode(object o) => 0;
        }

        internal static SizeF Format(DXPaperKind k, ReportUnit u)
        {
            SizeF s; // hundredths of an inch
            switch (k)
            {
                case DXPaperKind.Legal: s = new SizeF(850, 1400); break;
                case DXPaperKind.A4: case DXPaperKind.A4Small: s = new SizeF(827, 1169); break;
                case DXPaperKind.A3: s = new SizeF(1169, 1654); break;
                case DXPaperKind.A5: s = new SizeF(583, 827); break;
                case DXPaperKind.Tabloid: s = new SizeF(1100, 1700); break;
                case DXPaperKind.Ledger: s = new SizeF(1700, 1100); break;
                case DXPaperKind.Executive: s = new SizeF(725, 1050); break;
                case DXPaperKind.Statement: s = new SizeF(550, 850); break;
                case DXPaperKind.Envelope10: s = new SizeF(412, 950); break;
                // Paper kinds without a case here, such as B5 or A6, come out at Letter size in
                // this stub. DevExpress gives each paper kind its own dimensions.
                default: s = new SizeF(850, 1100); break;
            }
            float f = u == ReportUnit.TenthsOfAMillimeter ? 2.54f : u == ReportUnit.Pixels ? 0.96f : 1f;
            return new SizeF(s.Width * f, s.Height * f);
        }

        // Expressions: [Field], [A].[B], ?param, 'text', numbers, + - * / %, comparisons, And/Or/Not, Iif, IsNull and the sum* aggregates.
        internal sealed class Ctx
        {
            public Ctx(Moteur m, object row, Func<IEnumerable<object>> portee, List<object> valeurs) { M = m; Row = row; Portee = portee; Valeurs = valeurs; Rapport = m?.R; }
            public Moteur M; public object Row; public Func<IEnumerable<object>> Portee; public List<object> Valeurs; public XtraReport Rapport;
        }
        internal sealed class Expr
        {
            static readonly Dictionary<string, Expr> cache = new Dictionary<string, Expr>();
            Func<Ctx, object> f; public bool Agregat;
            public object Eval(Ctx c) { try { return f(c); } catch (Exception) { return null; } }
            public static Expr Analyser(string s)
            {
                lock (cache)
                {
                    if (cache.TryGetValue(s, out var e)) return e;
                    var p = new Analyseur(s); e = new Expr();
                    try { e.f = p.Ou(); if (p.i < p.s.Length) throw new FormatException(); } catch (Exception) { e.f = c => s; }
                    e.Agregat = p.agregat; cache[s] = e; return e;
                }
            }
            internal static bool Num(object o) => o is int || o is long || o is decimal || o is double || o is float || o is short || o is byte || o is uint || o is ulong || o is ushort || o is sbyte;
            sealed class Analyseur
            {
                public readonly string s; public int i; public bool agregat;
                public Analyseur(string s) { this.s = s; }
                void Blanc() { while (i < s.Length && char.IsWhiteSpace(s[i])) i++; }
                bool Mot(string m)
                {
                    Blanc();
                    if (string.Compare(s, i, m, 0, m.Length, StringComparison.OrdinalIgnoreCase) != 0) return false;
                    if (char.IsLetter(m[0]) && i + m.Length < s.Length && (char.IsLetterOrDigit(s[i + m.Length]) || s[i + m.Length] == '_')) return false;
                    i += m.Length; return true;
                }
                public Func<Ctx, object> Ou()
                {
                    var a = Et();
                    while (Mot("||") || Mot("Or")) { var g = a; var d = Et(); a = c => Vrai(g(c)) || Vrai(d(c)); }
                    return a;
                }
                Func<Ctx, object> Et()
                {
                    var a = Non();
                    while (Mot("&&") || Mot("And")) { var g = a; var d = Non(); a = c => Vrai(g(c)) && Vrai(d(c)); }
                    return a;
                }
                Func<Ctx, object> Non()
                {
                    if (Mot("Not")) { var a = Non(); return c => !Vrai(a(c)); }
                    Blanc();
                    if (i < s.Length && s[i] == '!' && (i + 1 >= s.Length || s[i + 1] != '=')) { i++; var a = Non(); return c => !Vrai(a(c)); }
                    return Comparaison();
                }
                Func<Ctx, object> Comparaison()
                {
                    var a = Somme();
                    foreach (var op in new[] { "==", "!=", "<>", "<=", ">=", "=", "<", ">" })
                        if (Mot(op))
                        {
                            var d = Somme(); var g = a; var cmp = new Comp();
                            switch (op)
                            {
                                case "==": case "=": return c => cmp.Compare(g(c), d(c)) == 0;
                                case "!=": case "<>": return c => cmp.Compare(g(c), d(c)) != 0;
                                case "<=": return c => cmp.Compare(g(c), d(c)) <= 0;
                                case ">=": return c => cmp.Compare(g(c), d(c)) >= 0;
                                case "<": return c => cmp.Compare(g(c), d(c)) < 0;
                                default: return c => cmp.Compare(g(c), d(c)) > 0;
                            }
                        }
                    return a;
                }
                Func<Ctx, object> Somme()
                {
                    var a = Produit();
                    while (true)
                    {
                        if (Mot("+")) { var g = a; var d = Produit(); a = c => Plus(g(c), d(c)); }
                        else if (Mot("-")) { var g = a; var d = Produit(); a = c => Arith(g(c), d(c), '-'); }
                        else return a;
                    }
                }
                Func<Ctx, object> Produit()
                {
                    var a = Unaire();
                    while (true)
                    {
                        char op = Mot("*") ? '*' : Mot("/") ? '/' : Mot("%") ? '%' : '\0';
                        if (op == '\0') return a;
                        var g = a; var d = Unaire(); a = c => Arith(g(c), d(c), op);
                    }
                }
                Func<Ctx, object> Unaire()
                {
                    if (Mot("-")) { var a = Unaire(); return c => Arith(0m, a(c), '-'); }
                    if (Mot("+")) return Unaire();
                    return Primaire();
                }
                Func<Ctx, object> Primaire()
                {
                    Blanc();
                    if (i >= s.Length) throw new FormatException();
                    char ch = s[i];
                    if (ch == '(') { i++; var a = Ou(); Attendre(')'); return a; }
                    if (ch == '\'')
                    {
                        var sb = new System.Text.StringBuilder(); i++;
                        while (true) { if (i >= s.Length) throw new FormatException(); if (s[i] == '\'') { if (i + 1 < s.Length && s[i + 1] == '\'') { sb.Append('\''); i += 2; continue; } i++; break; } sb.Append(s[i++]); }
                        var t = sb.ToString(); return c => t;
                    }
                    if (ch == '#') { int j = s.IndexOf('#', i + 1); var d = DateTime.Parse(s.Substring(i + 1, j - i - 1), CultureInfo.InvariantCulture); i = j + 1; return c => d; }
                    if (char.IsDigit(ch) || ch == '.')
                    {
                        int j = i; while (j < s.Length && (char.IsDigit(s[j]) || s[j] == '.')) j++;
                        var lit = s.Substring(i, j - i); var n = decimal.Parse(lit, CultureInfo.InvariantCulture); i = j;
                        if (i < s.Length && "mMdDfFlLuU".IndexOf(s[i]) >= 0) i++;
                        object o = !lit.Contains(".") && n < int.MaxValue ? (object)(int)n : n;
                        return c => o;
                    }
                    if (ch == '[')
                    {
                        var chemin = new List<string>();
                        do { int j = s.IndexOf(']', i); chemin.Add(s.Substring(i + 1, j - i - 1)); i = j + 1; } while (i + 1 < s.Length && s[i] == '.' && s[i + 1] == '[' && ++i > 0);
                        var p = string.Join(".", chemin);
                        return c => Moteur.Champ(c.Rapport, c.Row, p);
                    }
                    if (ch == '?')
                    {
                        int j = ++i; while (j < s.Length && (char.IsLetterOrDigit(s[j]) || s[j] == '_')) j++;
                        var n = s.Substring(i, j - i); i = j;
                        return c => c.Rapport?.Parameters[n]?.Value;
                    }
                    if (char.IsLetter(ch) || ch == '_')
                    {
                        int j = i; while (j < s.Length && (char.IsLetterOrDigit(s[j]) || s[j] == '_')) j++;
                        var nom = s.Substring(i, j - i); i = j;
                        if (nom.Equals("True", StringComparison.OrdinalIgnoreCase)) return c => true;
                        if (nom.Equals("False", StringComparison.OrdinalIgnoreCase)) return c => false;
                        if (nom.Equals("Null", StringComparison.OrdinalIgnoreCase)) return c => null;
                        Attendre('(');
                        var args = new List<Func<Ctx, object>>();
                        bool ag = nom.StartsWith("sum", StringComparison.OrdinalIgnoreCase) && nom.Length > 3 && char.IsUpper(nom[3]);
                        if (!Mot(")")) { do args.Add(Ou()); while (Mot(",")); Attendre(')'); }
                        if (ag) { agregat = true; return Agregat(nom.Substring(3), args.FirstOrDefault()); }
                        return Fonction(nom, args);
                    }
                    throw new FormatException();
                }
                void Attendre(char ch) { Blanc(); if (i >= s.Length || s[i] != ch) throw new FormatException(); i++; }
                static Func<Ctx, object> Agregat(string nom, Func<Ctx, object> a)
                {
                    SummaryFunc f = Enum.TryParse(nom, true, out SummaryFunc x) ? x : nom.Equals("Average", StringComparison.OrdinalIgnoreCase) ? SummaryFunc.Avg : SummaryFunc.Sum;
                    return c =>
                    {
                        var vals = new List<object>(); var anc = c.Row;
                        foreach (var r in c.Portee()) { c.Row = r; vals.Add(a == null ? r : a(c)); }
                        c.Row = anc; c.Valeurs?.AddRange(vals);
                        return Agreger(f, vals);
                    };
                }
                static Func<Ctx, object> Fonction(string nom, List<Func<Ctx, object>> a)
                {
                    object A(Ctx c, int n) => n < a.Count ? a[n](c) : null;
                    string S(Ctx c, int n) => Convert.ToString(A(c, n), CultureInfo.CurrentCulture) ?? "";
                    switch (nom.ToLowerInvariant())
                    {
                        case "isnull": return c => { var v = A(c, 0); bool nul = v == null || v is DBNull; return a.Count == 1 ? nul : nul ? A(c, 1) : v; };
                        case "isnullorempty": return c => string.IsNullOrEmpty(S(c, 0));
                        case "iif": return c => { for (int n = 0; n + 1 < a.Count; n += 2) if (Vrai(A(c, n))) return A(c, n + 1); return a.Count % 2 == 1 ? A(c, a.Count - 1) : null; };
                        case "tostr": return c => S(c, 0);
                        case "concat": return c => string.Concat(Enumerable.Range(0, a.Count).Select(n => S(c, n)));
                        case "formatstring": return c => { try { return string.Format(CultureInfo.CurrentCulture, S(c, 0), Enumerable.Range(1, a.Count - 1).Select(n => A(c, n)).ToArray()); } catch (FormatException) { return S(c, 0); } };
                        case "upper": return c => S(c, 0).ToUpper();
                        case "lower": return c => S(c, 0).ToLower();
                        case "trim": return c => S(c, 0).Trim();
                        case "len": return c => S(c, 0).Length;
                        case "substring": return c => { var t = S(c, 0); int d = Convert.ToInt32(A(c, 1)); int l = a.Count > 2 ? Convert.ToInt32(A(c, 2)) : t.Length - d; return t.Substring(Math.Min(d, t.Length), Math.Max(0, Math.Min(l, t.Length - d))); };
                        case "round": return c => Math.Round(Convert.ToDecimal(A(c, 0)), a.Count > 1 ? Convert.ToInt32(A(c, 1)) : 0, MidpointRounding.AwayFromZero);
                        case "abs": return c => Math.Abs(Convert.ToDecimal(A(c, 0)));
                        case "now": return c => DateTime.Now;
                        case "today": return c => DateTime.Today;
                        case "getdate": return c => Convert.ToDateTime(A(c, 0)).Date;
                        case "getyear": return c => Convert.ToDateTime(A(c, 0)).Year;
                        case "getmonth": return c => Convert.ToDateTime(A(c, 0)).Month;
                        case "getday": return c => Convert.ToDateTime(A(c, 0)).Day;
                        // Only the functions listed above are recognized. A call to any other,
                        // such as AddDays or Contains, which the DevExpress expression language
                        // supports, throws here while parsing. Analyser then makes the whole
                        // expression evaluate to its own source text.
                        default: throw new FormatException();
                    }
                }
            }
            static bool Vrai(object o) => o is bool b ? b : o != null && !(o is DBNull) && (!Num(o) || Convert.ToDecimal(o) != 0);
            static object Plus(object a, object b)
            {
                if (a is string || b is string) return Convert.ToString(a, CultureInfo.CurrentCulture) + Convert.ToString(b, CultureInfo.CurrentCulture);
                if (a is DateTime d && b is TimeSpan t) return d + t;
                return Arith(a, b, '+');
            }
            static object Arith(object a, object b, char op)
            {
                if (a == null || b == null || a is DBNull || b is DBNull) return null;
                if (a is DateTime da && b is DateTime db && op == '-') return da - db;
                bool entiers = (a is int || a is long) && (b is int || b is long) && op != '/';
                decimal x = Convert.ToDecimal(a, CultureInfo.CurrentCulture), y = Convert.ToDecimal(b, CultureInfo.CurrentCulture), r;
                switch (op) { case '+': r = x + y; break; case '-': r = x - y; break; case '*': r = x * y; break; case '/': r = y == 0 ? 0 : x / y; break; default: r = y == 0 ? 0 : x % y; break; }
                return entiers && r >= int.MinValue && r <= int.MaxValue ? (object)(int)r : r;
            }
        }
    }
}
