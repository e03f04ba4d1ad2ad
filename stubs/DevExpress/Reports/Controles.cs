// Stand-in for DevExpress reporting (not served): the tree of report bands and controls, their bindings, summaries and events.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using DevExpress.Drawing;
using DevExpress.Utils;
using DevExpress.XtraPrinting;
using DevExpress.XtraPrinting.BarCode;
using DevExpress.XtraPrinting.Drawing;
using DevExpress.XtraReports.Parameters;

namespace DevExpress.XtraReports.UI
{
    public delegate void BeforePrintEventHandler(object sender, CancelEventArgs e);
    public delegate void PreviewMouseEventHandler(object sender, PreviewMouseEventArgs e);
    public delegate void SummaryGetResultHandler(object sender, SummaryGetResultEventArgs e);
    public delegate void BindingEventHandler(object sender, BindingEventArgs e);
    public delegate void GroupSortingSummaryGetResultHandler(object sender, GroupSortingSummaryGetResultEventArgs e);
    public class PreviewMouseEventArgs : EventArgs
    {
        public PreviewMouseEventArgs(Brick brick, System.Windows.Forms.MouseButtons button = System.Windows.Forms.MouseButtons.Left) { Brick = brick; MouseButton = button; }
        public Brick Brick { get; }
        public System.Windows.Forms.MouseButtons MouseButton { get; }
    }
    public class SummaryGetResultEventArgs : EventArgs
    {
        public SummaryGetResultEventArgs(IList values) { CalculatedValues = values; }
        public IList CalculatedValues { get; }
        public object Result { get; set; }
        public bool Handled { get; set; }
    }
    public class GroupSortingSummaryGetResultEventArgs : SummaryGetResultEventArgs { public GroupSortingSummaryGetResultEventArgs(IList v) : base(v) { } }
    public class BindingEventArgs : EventArgs
    {
        public BindingEventArgs(XRBinding binding, object value) { Binding = binding; Value = value; }
        public XRBinding Binding { get; }
        public object Value { get; set; }
    }
    public enum HorizontalAnchorStyles { None = 0, Left = 1, Right = 2, Both = 3 }
    public enum PageBreak { None, BeforeBand, AfterBand, BeforeBandExceptFirstEntry, AfterBandExceptLastEntry }
    public enum XRColumnSortOrder { None, Ascending, Descending }
    public enum SummaryRunning { None, Group, Page, Report }
    public enum SummaryFunc { Avg, Count, DAvg, DCount, DStdDev, DStdDevP, DSum, DVar, DVarP, Max, Median, Min, Percentage, RecordNumber, RunningSum, StdDev, StdDevP, Sum, Var, VarP, Custom }
    public enum BandKind { TopMargin, ReportHeader, PageHeader, GroupHeader, Detail, DetailReport, GroupFooter, ReportFooter, PageFooter, BottomMargin, SubBand }
    public enum ReportUnit { HundredthsOfAnInch, TenthsOfAMillimeter, Pixels }
    public enum LineDirection { Horizontal, Vertical, Slant, BackSlant }
    public enum PromptBoolean { False, True, Prompt, Yes = 1, No = 0 }
    public enum DataBindingMode { Bindings, Expressions, ExpressionsAdvanced }

    public class StylePriority
    {
        public bool UseBackColor { get; set; } = true;
        public bool UseBorderColor { get; set; } = true;
        public bool UseBorderDashStyle { get; set; } = true;
        public bool UseBorderWidth { get; set; } = true;
        public bool UseBorders { get; set; } = true;
        public bool UseFont { get; set; } = true;
        public bool UseForeColor { get; set; } = true;
        public bool UsePadding { get; set; } = true;
        public bool UseTextAlignment { get; set; } = true;
    }

    public class XRControlStyle : Component
    {
        public string Name { get; set; } = "";
        public Color BackColor { get; set; } = Color.Empty;
        public Color ForeColor { get; set; } = Color.Empty;
        public Color BorderColor { get; set; } = Color.Empty;
        public DXFont Font { get; set; }
        public BorderSide? Borders { get; set; }
        public float? BorderWidth { get; set; }
        public BorderDashStyle? BorderDashStyle { get; set; }
        public PaddingInfo? Padding { get; set; }
        public TextAlignment? TextAlignment { get; set; }
        public StylePriority StylePriority { get; } = new StylePriority();
    }
    public class XRControlStyleSheet : System.Collections.ObjectModel.Collection<XRControlStyle>
    {
        public XRControlStyle this[string name] => this.FirstOrDefault(s => s.Name == name);
        public void AddRange(XRControlStyle[] styles) { foreach (var s in styles) Add(s); }
    }

    public class ExpressionBinding
    {
        public ExpressionBinding() { }
        public ExpressionBinding(string propertyName, string expression) : this("BeforePrint", propertyName, expression) { }
        public ExpressionBinding(string eventName, string propertyName, string expression) { EventName = eventName; PropertyName = propertyName; Expression = expression; }
        public string EventName { get; set; } = "BeforePrint";
        public string PropertyName { get; set; }
        public string Expression { get; set; }
    }
    public class ExpressionBindingCollection : System.Collections.ObjectModel.Collection<ExpressionBinding>
    {
        public void AddRange(ExpressionBinding[] items) { foreach (var b in items) Add(b); }
        public ExpressionBinding this[string propertyName] => this.FirstOrDefault(b => b.PropertyName == propertyName);
    }
    public class XRBinding
    {
        public XRBinding(string propertyName, object dataSource, string dataMember) : this(propertyName, dataSource, dataMember, "") { }
        public XRBinding(string propertyName, object dataSource, string dataMember, string formatString) { PropertyName = propertyName; DataSource = dataSource; DataMember = dataMember; FormatString = formatString; }
        public XRBinding(Parameter parameter, string propertyName, string formatString) { Parameter = parameter; PropertyName = propertyName; FormatString = formatString; DataMember = ""; }
        public string PropertyName { get; }
        public object DataSource { get; }
        public string DataMember { get; }
        public string FormatString { get; set; }
        public Parameter Parameter { get; }
    }
    public class XRBindingCollection : System.Collections.ObjectModel.Collection<XRBinding>
    {
        public void AddRange(XRBinding[] items) { foreach (var b in items) Add(b); }
        public XRBinding this[string propertyName] => this.FirstOrDefault(b => b.PropertyName == propertyName);
    }
    public class XRSummary
    {
        public XRSummary() { }
        public XRSummary(SummaryRunning running) { Running = running; }
        public XRSummary(SummaryRunning running, SummaryFunc func, string formatString) { Running = running; Func = func; FormatString = formatString; }
        public SummaryRunning Running { get; set; }
        public SummaryFunc Func { get; set; } = SummaryFunc.Sum;
        public string FormatString { get; set; } = "";
        public bool IgnoreNullValues { get; set; }
    }
    public class GroupField
    {
        public GroupField() { }
        public GroupField(string fieldName) : this(fieldName, XRColumnSortOrder.Ascending) { }
        public GroupField(string fieldName, XRColumnSortOrder sortOrder) { FieldName = fieldName; SortOrder = sortOrder; }
        public string FieldName { get; set; }
        public XRColumnSortOrder SortOrder { get; set; } = XRColumnSortOrder.Ascending;
    }
    public class GroupFieldCollection : System.Collections.ObjectModel.Collection<GroupField>
    {
        public void AddRange(GroupField[] items) { foreach (var g in items) Add(g); }
    }
    public class CalculatedField : Component
    {
        public CalculatedField() { }
        public CalculatedField(string dataMember, string name, string expression) { DataMember = dataMember; Name = name; Expression = expression; }
        public string Name { get; set; }
        public string Expression { get; set; }
        public string DataMember { get; set; }
        public object DataSource { get; set; }
    }
    public class CalculatedFieldCollection : System.Collections.ObjectModel.Collection<CalculatedField>
    {
        public void AddRange(CalculatedField[] items) { foreach (var c in items) Add(c); }
        public CalculatedField this[string name] => this.FirstOrDefault(c => c.Name == name);
    }

    public class ControlList<T> : IEnumerable<T> where T : XRControl
    {
        internal readonly XRControl owner;
        internal ControlList(XRControl o) { owner = o; }
        List<XRControl> L => owner.enfants;
        public int Count => L.OfType<T>().Count();
        public T this[int index] => L.OfType<T>().ElementAt(index);
        public void Add(T c) { Insert(Count, c); }
        public void AddRange(T[] items) { foreach (var c in items) Add(c); }
        public void Insert(int index, T c)
        {
            c.Parent?.enfants.Remove(c);
            int i = index >= Count ? L.Count : L.IndexOf(this[index]);
            L.Insert(i, c); c.Parent = owner; owner.EnfantAjoute(c);
        }
        public void Remove(T c) { if (L.Remove(c)) c.Parent = null; }
        public void RemoveAt(int index) => Remove(this[index]);
        public void Clear() { foreach (var c in L.OfType<T>().ToList()) Remove(c); }
        public bool Contains(T c) => L.Contains(c);
        public int IndexOf(T c) => L.OfType<T>().ToList().IndexOf(c);
        public T[] ToArray() => L.OfType<T>().ToArray();
        public IEnumerator<T> GetEnumerator() => L.OfType<T>().ToList().GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
    public class XRControlCollection : ControlList<XRControl>
    {
        internal XRControlCollection(XRControl o) : base(o) { }
        public XRControl this[string name] => this.FirstOrDefault(c => c.Name == name);
    }
    public class XRTableRowCollection : ControlList<XRTableRow>
    {
        internal XRTableRowCollection(XRControl o) : base(o) { }
        public XRTableRow FirstRow => this.FirstOrDefault();
        public XRTableRow LastRow => this.LastOrDefault();
    }
    public class XRTableCellCollection : ControlList<XRTableCell>
    {
        internal XRTableCellCollection(XRControl o) : base(o) { }
        public XRTableCell this[string name] => this.FirstOrDefault(c => c.Name == name);
    }

    public class XRControl : Component, ISupportInitialize
    {
        internal readonly List<XRControl> enfants = new List<XRControl>();
        internal float x, y, w = 100, h = 23;
        internal bool imprime = true;
        Color? back, fore, border; DXFont font; BorderSide? borders; float? bw; BorderDashStyle? bds; PaddingInfo? pad; TextAlignment? ta;
        public XRControl() { Controls = new XRControlCollection(this); }
        internal virtual void EnfantAjoute(XRControl c) { }
        public XRControl Parent { get; internal set; }
        public string Name { get; set; } = "";
        public virtual string Text { get; set; } = "";
        public object Tag { get; set; }
        public bool Visible { get; set; } = true;
        public string NavigateUrl { get; set; } = "";
        public XRControlCollection Controls { get; }
        public ExpressionBindingCollection ExpressionBindings { get; } = new ExpressionBindingCollection();
        public XRBindingCollection DataBindings { get; } = new XRBindingCollection();
        public StylePriority StylePriority { get; } = new StylePriority();
        public string StyleName { get; set; } = "";
        public string OddStyleName { get; set; } = "";
        public virtual bool CanGrow { get; set; } = true;
        public virtual bool CanShrink { get; set; }
        public bool KeepTogether { get; set; }
        public HorizontalAnchorStyles AnchorHorizontal { get; set; }
        public bool LockedInUserDesigner { get; set; }
        public virtual float LeftF { get => x; set => x = value; }
        public virtual float TopF { get => y; set => y = value; }
        public virtual float WidthF { get => w; set => w = value; }
        public virtual float HeightF { get => h; set => h = value; }
        public float RightF => LeftF + WidthF;
        public float BottomF => TopF + HeightF;
        public PointFloat LocationFloat { get => new PointFloat(LeftF, TopF); set { LeftF = value.X; TopF = value.Y; } }
        public PointF LocationF { get => new PointF(LeftF, TopF); set { LeftF = value.X; TopF = value.Y; } }
        public SizeF SizeF { get => new SizeF(WidthF, HeightF); set { WidthF = value.Width; HeightF = value.Height; } }
        public RectangleF BoundsF { get => new RectangleF(LeftF, TopF, WidthF, HeightF); set { LocationF = value.Location; SizeF = value.Size; } }
        XRControlStyle Style
        {
            get
            {
                var r = RootReport; if (r == null) return null;
                string n = r.etat != null && r.etat.DansDetail && OddStyleName != "" && r.etat.Ligne % 2 == 0 ? OddStyleName : "";
                if (n == "") n = StyleName;
                return n == "" ? null : r.StyleSheet[n];
            }
        }
        internal XtraReport RootReport { get { XRControl c = this; while (c != null && !(c is XtraReport)) c = c.Parent; return (XtraReport)c; } }
        public virtual XtraReport Report => RootReport;
        public virtual Band Band { get { XRControl c = this; while (c != null && !(c is Band)) c = c.Parent; return (Band)c; } }
        public virtual Color BackColor { get => back ?? Nz(Style?.BackColor) ?? Parent?.BackColor ?? Color.Transparent; set => back = value; }
        public virtual Color ForeColor { get => fore ?? Nz(Style?.ForeColor) ?? Parent?.ForeColor ?? Color.Black; set => fore = value; }
        public virtual Color BorderColor { get => border ?? Nz(Style?.BorderColor) ?? Parent?.BorderColor ?? Color.Black; set => border = value; }
        public virtual DXFont Font { get => font ?? Style?.Font ?? Parent?.Font ?? new DXFont("Arial", 9.75f); set => font = value; }
        public virtual BorderSide Borders { get => borders ?? Style?.Borders ?? Parent?.Borders ?? BorderSide.None; set => borders = value; }
        public virtual float BorderWidth { get => bw ?? Style?.BorderWidth ?? Parent?.BorderWidth ?? 1f; set => bw = value; }
        public virtual BorderDashStyle BorderDashStyle { get => bds ?? Style?.BorderDashStyle ?? Parent?.BorderDashStyle ?? BorderDashStyle.Solid; set => bds = value; }
        public virtual PaddingInfo Padding { get => pad ?? Style?.Padding ?? Parent?.Padding ?? PaddingInfo.Empty; set => pad = value; }
        public virtual TextAlignment TextAlignment { get => ta ?? Style?.TextAlignment ?? Parent?.TextAlignment ?? TextAlignment.TopLeft; set => ta = value; }
        static Color? Nz(Color? c) => c == null || c.Value.IsEmpty ? (Color?)null : c;
        internal bool HasOwnFont => font != null;
        public event BeforePrintEventHandler BeforePrint;
        public event EventHandler AfterPrint;
        public event PreviewMouseEventHandler PreviewClick, PreviewMouseMove;
        internal bool OnBeforePrint() { var e = new CancelEventArgs(); BeforePrint?.Invoke(this, e); return !e.Cancel; }
        internal void OnAfterPrint() => AfterPrint?.Invoke(this, EventArgs.Empty);
        internal void OnPreview(int kind, PreviewMouseEventArgs e) { (kind == 0 ? PreviewClick : PreviewMouseMove)?.Invoke(this, e); }
        internal bool HasPreviewHandlers => PreviewClick != null || PreviewMouseMove != null;
        public IEnumerable<T> AllControls<T>() where T : XRControl
        {
            foreach (var c in enfants)
            {
                if (c is T t) yield return t;
                foreach (var s in c.AllControls<T>()) yield return s;
            }
        }
        public virtual void BeginInit() { }
        public virtual void EndInit() { }
        public void ResetText() => Text = "";
        public void ResetBackColor() => back = null;
        internal void ResetFont() => font = null;
        public override string ToString() => Name;
    }

    public class XRLabel : XRControl
    {
        string text = ""; object val;
        public override string Text { get => text; set { text = value ?? ""; val = null; } }
        public object Value { get => val ?? text; set { Text = Moteur.Formater(value, TextFormatString); val = value; } }
        internal void SetValeur(object v, string texte) { Text = texte; val = v; }
        public bool Multiline { get; set; }
        public bool WordWrap { get; set; } = true;
        public string TextFormatString { get; set; } = "";
        public string NullValueText { get; set; } = "";
        public XRSummary Summary { get; set; } = new XRSummary();
        public event SummaryGetResultHandler SummaryGetResult;
        public event EventHandler SummaryReset;
        public event BindingEventHandler EvaluateBinding;
        internal bool HasSummaryResult => SummaryGetResult != null;
        internal void OnSummaryReset() { SummaryReset?.Invoke(this, EventArgs.Empty); }
        internal SummaryGetResultEventArgs OnSummaryGetResult(IList vals) { var e = new SummaryGetResultEventArgs(vals); SummaryGetResult?.Invoke(this, e); return e; }
        internal object OnEvaluateBinding(XRBinding b, object v) { if (EvaluateBinding == null) return v; var e = new BindingEventArgs(b, v); EvaluateBinding(this, e); return e.Value; }
    }
    public class XRTableCell : XRLabel
    {
        public double Weight { get; set; } = 1d;
        public XRTableRow Row => Parent as XRTableRow;
        public override float WidthF
        {
            get { var r = Row; if (r == null || r.Table == null) return base.WidthF; double s = r.Cells.Sum(c => c.Weight); return s <= 0 ? 0 : (float)(r.Table.WidthF * Weight / s); }
            set
            {
                var r = Row; if (r == null || r.Table == null) { base.WidthF = value; return; }
                var ws = r.Cells.Select(c => (double)c.WidthF).ToList(); int i = r.Cells.IndexOf(this), j = i + 1 < ws.Count ? i + 1 : i - 1;
                double d = value - ws[i]; ws[i] = value;
                if (j >= 0) ws[j] = Math.Max(0.01, ws[j] - d); else r.Table.w += (float)d;
                for (int k = 0; k < ws.Count; k++) r.Cells[k].Weight = ws[k];
            }
        }
        public override float LeftF { get { var r = Row; if (r == null || r.Table == null) return base.LeftF; float s = 0; foreach (var c in r.Cells) { if (c == this) break; s += c.WidthF; } return s; } set => base.LeftF = value; }
        public override float TopF { get => 0; set { } }
        public override float HeightF { get => Row?.HeightF ?? base.HeightF; set { if (Row == null) base.HeightF = value; else Row.HeightF = value; } }
    }
    public class XRTableRow : XRControl
    {
        public XRTableRow() { Cells = new XRTableCellCollection(this); }
        public XRTableCellCollection Cells { get; }
        public double Weight { get; set; } = 1d;
        public XRTable Table => Parent as XRTable;
        public override float WidthF { get => Table?.WidthF ?? base.WidthF; set { if (Table == null) base.WidthF = value; } }
        public override float LeftF { get => 0; set { } }
        public override float HeightF
        {
            get { var t = Table; if (t == null) return base.HeightF; double s = t.Rows.Sum(r => r.Weight); return s <= 0 ? 0 : (float)(t.HeightF * Weight / s); }
            set
            {
                var t = Table; if (t == null) { base.HeightF = value; return; }
                var hs = t.Rows.Select(r => r == this ? value : r.HeightF).ToList(); var rs = t.Rows.ToList();
                for (int k = 0; k < rs.Count; k++) rs[k].Weight = hs[k];
                t.h = hs.Sum();
            }
        }
        public override float TopF { get { var t = Table; if (t == null) return base.TopF; float s = 0; foreach (var r in t.Rows) { if (r == this) break; s += r.HeightF; } return s; } set { } }
    }
    public class XRTable : XRControl
    {
        public XRTable() { Rows = new XRTableRowCollection(this); }
        public XRTableRowCollection Rows { get; }
        public void DeleteColumn(XRTableCell cell) => DeleteColumn(cell, false);
        public void DeleteColumn(XRTableCell cell, bool autoExpandTable)
        {
            var r = cell?.Row; if (r == null) return;
            int i = r.Cells.IndexOf(cell);
            foreach (var row in Rows.ToList()) if (i < row.Cells.Count) row.Cells.Remove(row.Cells[i]);
        }
        public XRTableRow InsertRowBelow(XRTableRow row) => InsertRow(row, 1);
        XRTableRow InsertRow(XRTableRow row, int d)
        {
            float hr = row.HeightF;
            var n = new XRTableRow { Weight = row.Weight };
            foreach (var c in row.Cells) n.Cells.Add(new XRTableCell { Weight = c.Weight, Font = c.HasOwnFont ? c.Font : null, TextAlignment = c.TextAlignment, Padding = c.Padding, TextFormatString = c.TextFormatString });
            foreach (var c in n.Cells) if (!c.HasOwnFont) c.ResetFont();
            Rows.Insert(Rows.IndexOf(row) + d, n);
            h += hr;
            return n;
        }
    }
    public class XRPanel : XRControl { }
    public class XRLine : XRControl
    {
        public float LineWidth { get; set; } = 1;
        public LineDirection LineDirection { get; set; }
        public System.Drawing.Drawing2D.DashStyle LineStyle { get; set; }
    }
    public class XRPictureBox : XRControl
    {
        public ImageSource ImageSource { get; set; }
        public Image Image { get => ImageSource?.Image; set => ImageSource = value == null ? null : new ImageSource(value); }
        public string ImageUrl { get; set; } = "";
        public ImageSizeMode Sizing { get; set; }
    }
    public class XRPageInfo : XRLabel
    {
        public PageInfo PageInfo { get; set; } = PageInfo.NumberOfTotal;
        public string Format { get => TextFormatString; set => TextFormatString = value; }
    }
    public class XRBarCode : XRControl
    {
        public BarCodeGeneratorBase Symbology { get; set; } = new Code128Generator();
        public float Module { get; set; } = 2f;
        public bool AutoModule { get; set; }
        public bool ShowText { get; set; } = true;
        public TextAlignment Alignment { get; set; } = TextAlignment.TopLeft;
        public BarCodeError Validate() => CodeBarre.Valider(this);
    }
    public class XRRichText : XRControl
    {
        string rtf;
        public string Rtf { get => rtf; set => rtf = value; }
        public override string Text { get => rtf == null ? base.Text : Rendu.RtfEnTexte(rtf); set { base.Text = value; rtf = null; } }
        public string NullValueText { get; set; } = "";
    }
    public class XRSubreport : XRControl
    {
        public XtraReport ReportSource { get; set; }
    }
    public class XRPageBreak : XRControl { }
    public class XRCheckBox : XRLabel
    {
        public bool Checked { get => CheckState == System.Windows.Forms.CheckState.Checked; set => CheckState = value ? System.Windows.Forms.CheckState.Checked : System.Windows.Forms.CheckState.Unchecked; }
        public System.Windows.Forms.CheckState CheckState { get; set; }
    }
    public class XRChart : XRControl { }
    public class XRWatermark : Watermark { public string Id { get; set; } = ""; }
    public class XRWatermarkCollection : System.Collections.ObjectModel.Collection<Watermark>
    {
        public void AddRange(Watermark[] items) { foreach (var w in items) Add(w); }
    }

    public class Band : XRControl
    {
        public Band() { h = 100; }
        public override float LeftF { get => 0; set { } }
        public override float TopF { get => 0; set { } }
        public override float WidthF { get => Report == null ? 650 : Report.LargeurUtile; set { } }
        public PageBreak PageBreak { get; set; }
        public virtual BandKind BandKind => BandKind.Detail;
    }
    public class DetailBand : Band
    {
        public GroupFieldCollection SortFields { get; } = new GroupFieldCollection();
        public override BandKind BandKind => BandKind.Detail;
    }
    public class PageBand : Band { }
    public class PageHeaderBand : PageBand { public override BandKind BandKind => BandKind.PageHeader; }
    public class PageFooterBand : PageBand { public override BandKind BandKind => BandKind.PageFooter; }
    public class MarginBand : Band { }
    public class TopMarginBand : MarginBand { public override BandKind BandKind => BandKind.TopMargin; }
    public class BottomMarginBand : MarginBand { public override BandKind BandKind => BandKind.BottomMargin; }
    public class ReportHeaderBand : Band { public override BandKind BandKind => BandKind.ReportHeader; }
    public class ReportFooterBand : Band
    {
        public bool PrintAtBottom { get; set; }
        public override BandKind BandKind => BandKind.ReportFooter;
    }
    public class GroupBand : Band
    {
        public int Level { get; set; }
        public bool RepeatEveryPage { get; set; }
    }
    public enum SortingSummaryFunction { Avg, Count, DAvg, DCount, DSum, Max, Median, Min, Sum, Custom }
    public class GroupSortingSummary
    {
        public bool Enabled { get; set; }
        public string FieldName { get; set; } = "";
        public SortingSummaryFunction Function { get; set; } = SortingSummaryFunction.Sum;
        public XRColumnSortOrder SortOrder { get; set; } = XRColumnSortOrder.Ascending;
        public bool IgnoreNullValues { get; set; }
    }
    public class GroupHeaderBand : GroupBand
    {
        public GroupFieldCollection GroupFields { get; } = new GroupFieldCollection();
        public GroupSortingSummary SortingSummary { get; set; } = new GroupSortingSummary();
        public event GroupSortingSummaryGetResultHandler SortingSummaryGetResult;
        internal object Tri(IList vals)
        {
            var ss = SortingSummary; if (ss.IgnoreNullValues) vals = vals.Cast<object>().Where(v => v != null && !(v is DBNull)).ToList();
            object r = ss.Function == SortingSummaryFunction.Custom ? null : Moteur.Agreger((SummaryFunc)Enum.Parse(typeof(SummaryFunc), ss.Function.ToString()), vals.Cast<object>().ToList());
            if (SortingSummaryGetResult != null) { var e = new GroupSortingSummaryGetResultEventArgs(vals); SortingSummaryGetResult(this, e); if (e.Handled) r = e.Result; }
            return r;
        }
        public override BandKind BandKind => BandKind.GroupHeader;
    }
    public class GroupFooterBand : GroupBand
    {
        public bool PrintAtBottom { get; set; }
        public override BandKind BandKind => BandKind.GroupFooter;
    }
    public class BandCollection : ControlList<Band>
    {
        internal BandCollection(XRControl o) : base(o) { }
        public new Band this[int index] => base[index];
        public Band this[string name] => this.FirstOrDefault(b => b.Name == name);
        public Band this[BandKind kind] => this.FirstOrDefault(b => b.BandKind == kind);
        public Band GetBandByType(Type t) => this.FirstOrDefault(b => t.IsInstanceOfType(b));
    }
}
