// Stand-in for DevExpress (not served): rich edit, PDF viewer, date navigator, progress panel, charts and layout items over WinForms controls.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.Office.Services
{
    /// <summary>
    /// Mimics rich edit, PDF viewer, calendar, progress panel, layout item and chart classes of
    /// DevExpress on top of plain WinForms controls, with much simpler behaviour than the library.
    /// </summary>
    public interface IUriStreamProvider { Stream GetStream(string uri); }
    public interface IUriStreamService
    {
        void RegisterProvider(IUriStreamProvider provider);
        void UnregisterProvider(IUriStreamProvider provider);
    }
}

namespace DevExpress.XtraRichEdit
{
    public class RichEditControl : RichTextBox, DevExpress.Office.Services.IUriStreamService
    {
        string html; bool setting;
        readonly List<DevExpress.Office.Services.IUriStreamProvider> providers = new List<DevExpress.Office.Services.IUriStreamProvider>();
        /// <summary>
        /// Unlike DevExpress, which keeps real formatted content, the getter here only wraps each
        /// plain-text line in a paragraph. The setter strips the tags to plain text, so formatting
        /// is lost. The given HTML is kept only until the text changes by any other route.
        /// </summary>
        public string HtmlText
        {
            get => html ?? "<html><body>" + string.Join("", (Text ?? "").Replace("\r", "").Split('\n').Select(l => "<p>" + WebUtility.HtmlEncode(l) + "</p>")) + "</body></html>";
            set { setting = true; base.Text = ToPlain(value); setting = false; html = value; }
        }
        public override string Text { get => base.Text; set { html = null; base.Text = value; } }
        public bool ReadOnlyDocument { get => ReadOnly; set => ReadOnly = value; }
        protected override void OnTextChanged(EventArgs e) { if (!setting) html = null; base.OnTextChanged(e); }
        static string ToPlain(string h)
        {
            if (string.IsNullOrEmpty(h)) return "";
            h = Regex.Replace(h, @"<(script|style|head)[^>]*>.*?</\1>", "", RegexOptions.Singleline | RegexOptions.IgnoreCase);
            h = Regex.Replace(h, @"<br\s*/?>|</p>|</div>|</li>|</tr>|</h\d>", "\n", RegexOptions.IgnoreCase);
            return WebUtility.HtmlDecode(Regex.Replace(h, "<[^>]+>", "")).Trim('\n', '\r', ' ');
        }
        public T GetService<T>() where T : class => this as T ?? (T)base.GetService(typeof(T));
        public void RegisterProvider(DevExpress.Office.Services.IUriStreamProvider p) => providers.Add(p);
        public void UnregisterProvider(DevExpress.Office.Services.IUriStreamProvider p) => providers.Remove(p);
        public void LoadDocument(string path) { if (path.EndsWith(".rtf", StringComparison.OrdinalIgnoreCase)) LoadFile(path); else if (path.EndsWith(".htm", StringComparison.OrdinalIgnoreCase) || path.EndsWith(".html", StringComparison.OrdinalIgnoreCase)) HtmlText = File.ReadAllText(path); else Text = File.ReadAllText(path); }
        public string RtfText { get => Rtf; set => Rtf = value; }
    }
}

namespace DevExpress.XtraPdfViewer
{
    /// <summary>
    /// Unlike the DevExpress viewer, which renders pages, this control shows only a label with the
    /// page count. Print copies the data to a temp file and hands it to an lp command; where none
    /// exists it only writes a trace line.
    /// </summary>
    public class PdfViewer : UserControl
    {
        readonly Label info = new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter };
        byte[] data;
        public PdfViewer() { Controls.Add(info); info.Text = "Aperçu PDF indisponible ici."; }
        public string DocumentFilePath { get; private set; }
        public int PageCount { get; private set; }
        public void LoadDocument(string path) { DocumentFilePath = path; LoadDocument(File.OpenRead(path)); }
        public void LoadDocument(Stream s)
        {
            if (s.CanSeek) s.Position = 0;
            var m = new MemoryStream(); s.CopyTo(m); data = m.ToArray();
            try { using (var d = PdfSharp.Pdf.IO.PdfReader.Open(new MemoryStream(data), PdfSharp.Pdf.IO.PdfDocumentOpenMode.Import)) PageCount = d.PageCount; } catch { PageCount = 0; }
            info.Text = $"Aperçu PDF indisponible ici : {PageCount} page(s).";
        }
        public void CloseDocument() { data = null; PageCount = 0; }
        public void Print() => Print(null);
        public void Print(object printerSettings)
        {
            if (data == null) return;
            var ps = printerSettings as System.Drawing.Printing.PrinterSettings ?? printerSettings?.GetType().GetProperties().Where(p => p.PropertyType == typeof(System.Drawing.Printing.PrinterSettings)).Select(p => p.GetValue(printerSettings) as System.Drawing.Printing.PrinterSettings).FirstOrDefault();
            var tmp = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".pdf");
            File.WriteAllBytes(tmp, data);
            var lp = new[] { "/usr/bin/lp", "/bin/lp" }.FirstOrDefault(File.Exists);
            if (lp == null) { System.Diagnostics.Trace.WriteLine("PdfViewer: impression impossible (lp absent) : " + tmp); return; }
            System.Diagnostics.Process.Start(lp, (string.IsNullOrEmpty(ps?.PrinterName) ? "" : "-d \"" + ps.PrinterName + "\" ") + (ps != null && ps.Copies > 1 ? "-n " + ps.Copies + " " : "") + "\"" + tmp + "\"")?.WaitForExit();
        }
    }
}

namespace DevExpress.XtraScheduler
{
    public class DateNavigator : MonthCalendar, ISupportInitialize
    {
        public DateNavigator() { MaxSelectionCount = 366; DateSelected += (s, e) => DateTimeCommit?.Invoke(this, EventArgs.Empty); SelectedRanges = new DateRangeCollection(this); }
        public event EventHandler DateTimeCommit, EditValueChanged;
        public DateTime DateTime { get => SelectionRange.Start; set { SetDate(value); EditValueChanged?.Invoke(this, EventArgs.Empty); } }
        public object EditValue { get => DateTime; set { if (value is DateTime d) DateTime = d; } }
        public new DateTime SelectionStart { get => base.SelectionStart.Date; set => base.SelectionStart = value; }
        public new DateTime SelectionEnd { get => base.SelectionEnd.Date.AddDays(1); set => base.SelectionEnd = value.AddDays(-1); }
        public DateRangeCollection SelectedRanges { get; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public CalendarAppearances CalendarAppearance { get; } = new CalendarAppearances();
        public RepositoryItemTimeEdit CalendarTimeProperties { get; } = new RepositoryItemTimeEdit();
        public new BorderStyles BorderStyle { get; set; }
        public CalendarView CalendarView { get; set; }
        public CalendarSelectionMode SelectionMode { get; set; }
        public new DayOfWeek FirstDayOfWeek { get => (DayOfWeek)(((int)base.FirstDayOfWeek + 1) % 7); set => base.FirstDayOfWeek = (Day)(((int)value + 6) % 7); }
        public bool ShowClearButton { get; set; }
        public bool ShowTodayButton { get => ShowToday; set => ShowToday = value; }
        public void BeginInit() { }
        public void EndInit() { }
        public class CalendarAppearances
        {
            public AppearanceObject DayCellSpecial { get; } = new AppearanceObject();
            public AppearanceObject DayCell { get; } = new AppearanceObject();
            public AppearanceObject DayCellSelected { get; } = new AppearanceObject();
        }
        public class DateRangeCollection
        {
            readonly DateNavigator nav;
            internal DateRangeCollection(DateNavigator n) { nav = n; }
            /// <summary>
            /// This always reports a single range, the current calendar selection, while DevExpress
            /// can hold several selected ranges.
            /// </summary>
            public int Count => 1;
            public void Clear() => nav.SetDate(DateTime.Today);
            public DateRange this[int i] => new DateRange(nav.SelectionStart, nav.SelectionEnd);
            public void Add(DateRange r) => nav.SetSelectionRange(r.Start, r.End.AddDays(-1));
        }
    }
    public class DateRange
    {
        public DateRange(DateTime start, DateTime end) { Start = start; End = end; }
        public DateTime Start { get; }
        public DateTime End { get; }
    }
}

namespace DevExpress.XtraWaitForm
{
    public class ProgressPanel : Panel
    {
        readonly Label caption = new Label { AutoSize = true, Font = new Font(SystemFonts.DefaultFont, FontStyle.Bold) };
        readonly Label description = new Label { AutoSize = true };
        readonly ProgressBar bar = new ProgressBar { Style = ProgressBarStyle.Marquee, Width = 120, Height = 12 };
        public ProgressPanel()
        {
            var f = new FlowLayoutPanel { FlowDirection = FlowDirection.TopDown, AutoSize = true, WrapContents = false, BackColor = Color.Transparent };
            f.Controls.AddRange(new Control[] { caption, description, bar }); Controls.Add(f);
            Caption = "Please Wait"; Description = "Loading ...";
            Size = new Size(246, 66);
            Appearance.Changed += (s, e) => { if (Appearance.Options.UseBackColor) BackColor = Appearance.BackColor; };
            Layout += (s, e) => f.Location = new Point(Math.Max(0, (Width - f.Width) / 2), Math.Max(0, (Height - f.Height) / 2));
        }
        public string Caption { get => caption.Text; set => caption.Text = value; }
        public string Description { get => description.Text; set => description.Text = value; }
        public bool ShowCaption { get => caption.Visible; set => caption.Visible = value; }
        public bool ShowDescription { get => description.Visible; set => description.Visible = value; }
        /// <summary>
        /// AnimationSpeed and ContentAlignment are stored but never read here, whereas DevExpress
        /// uses them for the marquee animation and content placement.
        /// </summary>
        public float AnimationSpeed { get; set; }
        public ContentAlignment ContentAlignment { get; set; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public AppearanceObject AppearanceCaption { get; } = new AppearanceObject();
        public AppearanceObject AppearanceDescription { get; } = new AppearanceObject();
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
    }
}

namespace DevExpress.XtraLayout
{
    public class BaseLayoutItem : Component
    {
        public string Name { get; set; }
        public string Text { get; set; }
        public bool AllowHotTrack { get; set; }
        public Point Location { get; set; }
        public Size Size { get; set; }
    }
    public class SimpleLabelItem : BaseLayoutItem { public AppearanceObject AppearanceItemCaption { get; } = new AppearanceObject(); }
    public class SimpleSeparator : BaseLayoutItem { }
    public class EmptySpaceItem : BaseLayoutItem { }
}

namespace DevExpress.Utils
{
    /// <summary>
    /// TargetControl and TransitionType are only stored. No workspace saving or transition happens
    /// here, unlike in DevExpress.
    /// </summary>
    public class WorkspaceManager : Component
    {
        public WorkspaceManager() { }
        public WorkspaceManager(IContainer c) { c?.Add(this); }
        public object TargetControl { get; set; }
        public object TransitionType { get; set; }
    }
}

namespace DevExpress.XtraCharts
{
    public enum ViewType { Bar, StackedBar, Point, Line, Area, Pie, Doughnut, Spline, SideBySideBar = Bar }
    public enum ScaleType { Auto, Qualitative, Numerical, DateTime }
    public class SeriesPoint
    {
        public SeriesPoint(object argument, params object[] values) { Argument = argument; Values = values; }
        public object Argument { get; }
        public object[] Values { get; }
        public double Value => Values.Length > 0 ? Convert.ToDouble(Values[0]) : 0;
        public object Tag { get; set; }
        public Color Color { get; set; }
    }
    public class SeriesPointCollection : List<SeriesPoint>
    {
        internal Action Changed;
        public new void Add(SeriesPoint p) { base.Add(p); Changed?.Invoke(); }
        public void AddPoint(object argument, double value) => Add(new SeriesPoint(argument, value));
        public void AddPoint(object argument, object value) => Add(new SeriesPoint(argument, value));
        public new void Clear() { base.Clear(); Changed?.Invoke(); }
        public void AddRange(SeriesPoint[] a) { base.AddRange(a); Changed?.Invoke(); }
    }
    public class BorderOptions { public DefaultBoolean Visibility { get; set; } public Color Color { get; set; } public int Thickness { get; set; } = 1; }
    public class SeriesLabelBase
    {
        public BorderOptions Border { get; } = new BorderOptions();
        public string TextPattern { get; set; }
        public DefaultBoolean Visible { get; set; }
        public Color TextColor { get; set; }
        public Color BackColor { get; set; }
        public Font Font { get; set; }
    }
    public class Series
    {
        bool visible = true;
        internal ChartControl chart;
        public Series() { Points.Changed = () => chart?.Invalidate(); }
        public Series(string name, ViewType viewType) : this() { Name = name; ViewType = viewType; }
        public string Name { get; set; }
        public ViewType ViewType { get; set; }
        public SeriesPointCollection Points { get; } = new SeriesPointCollection();
        public SeriesLabelBase Label { get; } = new SeriesLabelBase();
        public string LegendTextPattern { get; set; }
        public string LegendText { get; set; }
        public bool Visible { get => visible; set { visible = value; chart?.Invalidate(); } }
        public DefaultBoolean LabelsVisibility { get; set; }
        public ScaleType ArgumentScaleType { get; set; }
        public ScaleType ValueScaleType { get; set; }
        public string ArgumentDataMember { get; set; }
        public object DataSource { get; set; }
        public object View { get; set; }
        public object Tag { get; set; }
    }
    public class SeriesCollection : List<Series>
    {
        readonly ChartControl chart;
        internal SeriesCollection(ChartControl c) { chart = c; }
        public Series this[string name] => this.FirstOrDefault(s => s.Name == name);
        public new void Add(Series s) { s.chart = chart; base.Add(s); chart?.Invalidate(); }
        public void AddRange(Series[] a) { foreach (var s in a) Add(s); }
    }
    public class AxisLabel { public string TextPattern { get; set; } public int Angle { get; set; } public Font Font { get; set; } }
    public class AxisTitle { public string Text { get; set; } public DefaultBoolean Visibility { get; set; } }
    public class Axis { public AxisLabel Label { get; } = new AxisLabel(); public AxisTitle Title { get; } = new AxisTitle(); public bool Visible { get; set; } = true; }
    public class Diagram { }
    public class XYDiagram : Diagram
    {
        public Axis AxisX { get; } = new Axis();
        public Axis AxisY { get; } = new Axis();
        public bool Rotated { get; set; }
    }
    public class ChartTitle { public string Text { get; set; } public Font Font { get; set; } }
    public class Legend { public DefaultBoolean Visibility { get; set; } }
    public class ChartControl : Control, ISupportInitialize
    {
        public ChartControl() { Series = new SeriesCollection(this); DoubleBuffered = true; }
        public SeriesCollection Series { get; }
        public Diagram Diagram { get; set; } = new XYDiagram();
        public List<ChartTitle> Titles { get; } = new List<ChartTitle>();
        public Legend Legend { get; } = new Legend();
        public object DataSource { get; set; }
        public void BeginInit() { }
        public void EndInit() { }
        public void RefreshData() => Invalidate();
        /// <summary>
        /// Every visible series is drawn the same way: a name, then one text line and one
        /// horizontal bar per point, scaled to that series' largest absolute value. ViewType,
        /// Diagram, Titles and Legend are ignored, unlike DevExpress, which draws by view type.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            float y = 4;
            foreach (var s in Series.Where(x => x.Visible))
            {
                e.Graphics.DrawString(s.Name, new Font(Font, FontStyle.Bold), Brushes.Black, 4, y); y += Font.Height + 2;
                double max = s.Points.Count == 0 ? 1 : Math.Max(1e-9, s.Points.Max(p => Math.Abs(p.Value)));
                foreach (var p in s.Points)
                {
                    e.Graphics.DrawString($"{p.Argument}: {p.Value:0.##}", Font, Brushes.Black, 8, y);
                    e.Graphics.FillRectangle(Brushes.SteelBlue, Width / 2, y + 2, (float)((Width / 2 - 8) * Math.Abs(p.Value) / max), Font.Height - 4);
                    y += Font.Height + 1;
                }
            }
        }
    }
}
