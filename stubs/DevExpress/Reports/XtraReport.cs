// Stand-in for DevExpress reporting (not served): XtraReport, its printing system and pages, printing and exports.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using DevExpress.Drawing;
using DevExpress.Drawing.Printing;
using DevExpress.XtraPrinting;
using DevExpress.XtraPrinting.Drawing;
using DevExpress.XtraReports.Parameters;

namespace DevExpress.XtraPrinting
{
    public class Brick
    {
        public string Text { get; set; } = "";
        public string Url { get; set; } = "";
        public object Value { get; set; }
        public object Tag { get; set; }
        public RectangleF Rect { get; set; }
        internal DevExpress.XtraReports.UI.XRControl Source;
        internal Color Fond = Color.Transparent, Encre = Color.Black, Bord = Color.Black;
        internal BorderSide Bords; internal float EpBord; internal BorderDashStyle StyleBord;
        internal DXFont Police; internal TextAlignment Align; internal string[] Lignes; internal RectangleF Zone;
        internal Image Image; internal ImageSizeMode Mode; internal bool Net;
        internal int Trait = -1; internal float EpTrait;
        internal object Brute; internal PageInfo Info = PageInfo.None; internal string Fmt;
    }
    public class VisualBrick : Brick { }
    public class TextBrick : VisualBrick { }
    public class Page
    {
        internal readonly List<Brick> Bricks = new List<Brick>();
        internal SizeF Taille;
        internal Watermark Filigrane;
        public int Index { get; internal set; }
        public SizeF PageSize => Taille;
        public void AssignWatermark(Watermark watermark) { Filigrane = watermark; }
    }
    public class Document
    {
        internal Document(PrintingSystemBase ps) { PrintingSystem = ps; }
        public PrintingSystemBase PrintingSystem { get; }
        public PageList Pages => PrintingSystem.Pages;
    }
    public class PageList : IEnumerable<Page>
    {
        internal readonly List<Page> L = new List<Page>();
        public PageList() { }
        public PageList(Document document) { }
        public int Count => L.Count;
        public Page this[int index] => L[index];
        public void Add(Page page) { L.Add(page); Renum(); }
        public void AddRange(IEnumerable<Page> pages) { L.AddRange(pages.ToList()); Renum(); }
        public void Insert(int index, Page page) { L.Insert(index, page); Renum(); }
        public void Remove(Page page) { L.Remove(page); Renum(); }
        public void Clear() => L.Clear();
        void Renum() { for (int i = 0; i < L.Count; i++) L[i].Index = i; }
        public IEnumerator<Page> GetEnumerator() => L.ToList().GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
    public class XtraPageSettingsBase
    {
        public DXPaperKind PaperKind { get; set; } = DXPaperKind.Letter;
        public bool Landscape { get; set; }
        public DXMargins Margins { get; set; } = new DXMargins(100, 100, 100, 100);
    }
    public class PrintingSystemBase : Component
    {
        public PrintingSystemBase() { PrintingDocument = new Document(this); Document = PrintingDocument; }
        public XtraPageSettingsBase PageSettings { get; } = new XtraPageSettingsBase();
        /// <summary>
        /// This stub never raises this event, not even when CreateDocument copies the paper kind,
        /// orientation and margins into PageSettings. DevExpress raises it when the page settings
        /// change.
        /// </summary>
        public event EventHandler PageSettingsChanged;
        public Document PrintingDocument { get; }
        public Document Document { get; }
        public PageList Pages { get; } = new PageList();
        public ExportOptions ExportOptions { get; } = new ExportOptions();
    }
    public class PrintingSystem : PrintingSystemBase { }
}

namespace DevExpress.XtraReports.UI
{
    public class ComponentStorageCollection : List<IComponent> { public void AddRange(IComponent[] items) => base.AddRange(items); }
    public class ParameterPanelLayoutItemCollection : List<ParameterPanelLayoutItem> { public void AddRange(ParameterPanelLayoutItem[] items) => base.AddRange(items); }
    public class XtraReportBase : Band
    {
        public object DataSource { get; set; }
        public string DataMember { get; set; } = "";
    }
    public class XtraReport : XtraReportBase
    {
        internal Moteur.Etat etat;
        public XtraReport() { Bands = new BandCollection(this); }
        public BandCollection Bands { get; }
        public override XtraReport Report => this;
        public override Band Band => this;
        public override float WidthF { get => LargeurUtile; set { } }
        internal float LargeurUtile => TaillePage.Width - Margins.Left - Margins.Right;
        public DXMargins Margins { get; set; } = new DXMargins(100, 100, 100, 100);
        public DXPaperKind PaperKind { get; set; } = DXPaperKind.Letter;
        public bool Landscape { get; set; }
        int pw, ph;
        public int PageWidth { get => (int)TaillePage.Width; set => PageSize = new Size(value, PageHeight); }
        public int PageHeight { get => (int)TaillePage.Height; set => PageSize = new Size(PageWidth, value); }
        public Size PageSize { get => Size.Round(TaillePage); set { pw = value.Width; ph = value.Height; PaperKind = DXPaperKind.Custom; } }
        internal SizeF TaillePage
        {
            get
            {
                SizeF s = PaperKind == DXPaperKind.Custom && pw > 0 && ph > 0 ? new SizeF(pw, ph) : Moteur.Format(PaperKind, ReportUnit);
                if (PaperKind == DXPaperKind.Custom && (pw <= 0 || ph <= 0) && pw + ph > 0) s = new SizeF(pw > 0 ? pw : s.Width, ph > 0 ? ph : s.Height);
                return Landscape && PaperKind != DXPaperKind.Custom ? new SizeF(s.Height, s.Width) : s;
            }
        }
        ReportUnit unite;
        public ReportUnit ReportUnit
        {
            get => unite;
            set
            {
                if (value == unite) return;
                float f = Unite(value) / Dpi; unite = value;
                foreach (var c in AllControls<XRControl>()) { c.x *= f; c.y *= f; c.w *= f; c.h *= f; if (c is XRBarCode b) b.Module *= f; }
                pw = (int)Math.Round(pw * f); ph = (int)Math.Round(ph * f);
                Margins = new DXMargins(Margins.Left * f, Margins.Right * f, Margins.Top * f, Margins.Bottom * f);
            }
        }
        static float Unite(ReportUnit u) => u == ReportUnit.TenthsOfAMillimeter ? 254f : u == ReportUnit.Pixels ? 96f : 100f;
        public float Dpi => Unite(unite);
        public XRWatermark Watermark { get; } = new XRWatermark { Text = "", TextTransparency = 50 };
        public XRWatermarkCollection Watermarks { get; } = new XRWatermarkCollection();
        public ParameterCollection Parameters { get; } = new ParameterCollection();
        public CalculatedFieldCollection CalculatedFields { get; } = new CalculatedFieldCollection();
        public XRControlStyleSheet StyleSheet { get; } = new XRControlStyleSheet();
        public ComponentStorageCollection ComponentStorage { get; } = new ComponentStorageCollection();
        public ParameterPanelLayoutItemCollection ParameterPanelLayoutItems { get; } = new ParameterPanelLayoutItemCollection();
        public string PrinterName { get; set; } = "";
        public string DisplayName { get; set; } = "";
        public string Version { get; set; } = "";
        public PrintingSystemBase PrintingSystem { get; } = new PrintingSystem();
        public PageList Pages => PrintingSystem.Pages;
        public ExportOptions ExportOptions => PrintingSystem.ExportOptions;
        internal bool cree;
        public void CreateDocument() => CreateDocument(false);
        public void CreateDocument(bool buildPagesInBackground)
        {
            new Moteur(this).Produire();
            cree = true;
            PrintingSystem.PageSettings.PaperKind = PaperKind; PrintingSystem.PageSettings.Landscape = Landscape; PrintingSystem.PageSettings.Margins = Margins;
        }
        internal void Assurer() { if (!cree) CreateDocument(); }
        public object GetCurrentRow() => etat?.Rangee;

        public void Print() => Print(PrinterName);
        public void Print(string printerName) { Assurer(); Rendu.Imprimer(this, printerName, null); }
        public Task PrintAsync(string printerName) { Print(printerName); return Task.CompletedTask; }
        public void ExportToPdf(string path) => ExportToPdf(path, null);
        /// <summary>
        /// Both PDF overloads ignore the options argument here, so PdfExportOptions never affects
        /// the output. DevExpress applies the options it is given to the export.
        /// </summary>
        public void ExportToPdf(string path, PdfExportOptions options) { Assurer(); Rendu.Pdf(Pages, path, null, DisplayName); }
        public void ExportToPdf(Stream stream) => ExportToPdf(stream, null);
        public void ExportToPdf(Stream stream, PdfExportOptions options) { Assurer(); Rendu.Pdf(Pages, null, stream, DisplayName); }
        public void ExportToXlsx(string path) => ExportToXlsx(path, null);
        public void ExportToXlsx(string path, XlsxExportOptions options) { Assurer(); Rendu.Xlsx(this, path, null, options ?? ExportOptions.Xlsx); }
        public void ExportToXlsx(Stream stream) => ExportToXlsx(stream, null);
        public void ExportToXlsx(Stream stream, XlsxExportOptions options) { Assurer(); Rendu.Xlsx(this, null, stream, options ?? ExportOptions.Xlsx); }
        public void ExportToImage(string path) => ExportToImage(path, null);
        public void ExportToImage(string path, ImageExportOptions options) { using (var f = File.Create(path)) ExportToImage(f, options); }
        public void ExportToImage(Stream stream) => ExportToImage(stream, null);
        public void ExportToImage(Stream stream, ImageExportOptions options) { Assurer(); Rendu.Image(Pages, stream, options ?? ExportOptions.Image); }
        public void ExportToHtml(string path) => ExportToHtml(path, null);
        public void ExportToHtml(string path, HtmlExportOptions options) { using (var f = File.Create(path)) ExportToHtml(f, options); }
        public void ExportToHtml(Stream stream) => ExportToHtml(stream, null);
        public void ExportToHtml(Stream stream, HtmlExportOptions options) { Assurer(); Rendu.Html(this, stream, options ?? ExportOptions.Html); }
        public System.Net.Mail.AlternateView ExportToMail() => ExportToMail(ExportOptions.MailMessage).AlternateViews[0];
        public System.Net.Mail.MailMessage ExportToMail(MailMessageExportOptions options)
        {
            Assurer();
            var m = new System.Net.Mail.MailMessage { IsBodyHtml = true };
            var ms = new MemoryStream(); Rendu.Html(this, ms, options); ms.Position = 0;
            m.AlternateViews.Add(new System.Net.Mail.AlternateView(ms, new System.Net.Mime.ContentType("text/html") { CharSet = options.CharacterSet }));
            return m;
        }
        public System.Net.Mail.MailMessage ExportToMail(string from, string to, string subject) => ExportToMail(ExportOptions.MailMessage, from, to, subject);
        public System.Net.Mail.MailMessage ExportToMail(MailMessageExportOptions options, string from, string to, string subject)
        {
            var m = ExportToMail(options);
            if (!string.IsNullOrEmpty(from)) m.From = new System.Net.Mail.MailAddress(from);
            if (!string.IsNullOrEmpty(to)) m.To.Add(to);
            m.Subject = subject; return m;
        }

        public void SaveLayoutToXml(string fileName) { using (var f = File.Create(fileName)) SaveLayoutToXml(f); }
        public void SaveLayoutToXml(Stream stream) => Mise.Ecrire(this, stream);
        public void LoadLayoutFromXml(string fileName) => LoadLayoutFromXml(fileName, true);
        /// <summary>
        /// In this stub a missing file is skipped without any error, and the current layout stays
        /// as it was. In DevExpress, loading from a path that does not exist throws because the
        /// file cannot be opened.
        /// </summary>
        public void LoadLayoutFromXml(string fileName, bool keepScripts) { if (File.Exists(fileName)) using (var f = File.OpenRead(fileName)) LoadLayoutFromXml(f, keepScripts); }
        public void LoadLayoutFromXml(Stream stream) => LoadLayoutFromXml(stream, true);
        public void LoadLayoutFromXml(Stream stream, bool keepScripts) { Mise.Lire(this, stream); cree = false; }
        public void LoadLayout(string fileName) => LoadLayoutFromXml(fileName);
        public void LoadLayout(Stream stream) => LoadLayoutFromXml(stream);
    }

    public class ReportPrintTool : IDisposable
    {
        public ReportPrintTool(XtraReport report) : this(report, true) { }
        public ReportPrintTool(XtraReport report, bool useDefaultPrinter) { Report = report; }
        public XtraReport Report { get; }
        public PrinterSettings PrinterSettings { get; } = new PrinterSettings();
        public PrintingSystemBase PrintingSystem => Report.PrintingSystem;
        public void Print() { Report.Assurer(); Rendu.Imprimer(Report, null, PrinterSettings); }
        public void Print(string printerName) { PrinterSettings.PrinterName = printerName; Print(); }
        public bool? PrintDialog()
        {
            using (var d = new System.Windows.Forms.PrintDialog { PrinterSettings = PrinterSettings, UseEXDialog = true })
            { if (d.ShowDialog() != System.Windows.Forms.DialogResult.OK) return false; Print(); return true; }
        }
        public void ShowPreview() { Report.Assurer(); new DevExpress.XtraPrinting.Preview.PrintPreviewFormEx(Report).Show(); }
        public void ShowPreviewDialog() { Report.Assurer(); using (var f = new DevExpress.XtraPrinting.Preview.PrintPreviewFormEx(Report)) f.ShowDialog(); }
        public void Dispose() { }
    }
}
