// Stand-in for DevExpress reporting (not served): report preview window, and a plain end-user designer that shows the report
// and does the host's part its callers rely on (the loaded panel, its command handlers, Save), with no designing of layouts.
using System;
using System.ComponentModel.Design;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;

namespace DevExpress.XtraReports.Configuration
{
    public class UserDesignerOptions
    {
        public DataBindingMode DataBindingMode { get; set; } = DataBindingMode.Expressions;
        public PromptBoolean ConvertBindingsToExpressions { get; set; } = PromptBoolean.Prompt;
    }
    public class Settings
    {
        public static Settings Default { get; } = new Settings();
        public UserDesignerOptions UserDesignerOptions { get; } = new UserDesignerOptions();
    }
}

namespace DevExpress.XtraReports.UserDesigner
{
    public enum ReportCommand { None, New, NewReport, Open, LoadFile, SaveFile, SaveFileAs, SaveAs, EditPageHeader, EditPageFooter, EditTopMargin, EditBottomMargin, RemoveTopMarginBand, RemoveBottomMarginBand, RemoveReportFooter }
    public enum CommandVisibility { None = 0, Toolbar = 1, Menu = 2, ContextMenu = 4, Verb = 8, All = 15 }
    public enum DesignDockPanelType { None = 0, FieldList = 1, PropertyGrid = 2, ReportExplorer = 4, ToolBox = 8, All = 15 }
    public enum ReportState { None, Opening, Opened, Changed, Saved, Closing }
    public interface ICommandHandler
    {
        void HandleCommand(ReportCommand command, object[] args);
        bool CanHandleCommand(ReportCommand command, ref bool useNextHandler);
    }
    public delegate void DesignerLoadedEventHandler(object sender, DesignerLoadedEventArgs e);
    public class DesignerLoadedEventArgs : EventArgs
    {
        public DesignerLoadedEventArgs(IDesignerHost host) { DesignerHost = host; }
        public IDesignerHost DesignerHost { get; }
    }
    public class XRDesignPanel : Panel
    {
        readonly System.Collections.Generic.List<ICommandHandler> gestionnaires = new System.Collections.Generic.List<ICommandHandler>();
        readonly XtraPrinting.Preview.DocumentViewer apercu = new XtraPrinting.Preview.DocumentViewer { Dock = DockStyle.Fill };
        public XRDesignPanel() { Controls.Add(apercu); }
        public XtraReport Report { get; private set; }
        public ReportState ReportState { get; set; }
        /// <summary>
        /// No code in this stub raises ComponentAdded, so its handlers never run, unlike
        /// DevExpress, where the designer raises it when a component is added to the report.
        /// </summary>
        public event ComponentEventHandler ComponentAdded;
        public void AddCommandHandler(ICommandHandler handler) { gestionnaires.Add(handler); }
        internal void OpenReport(XtraReport report) { Report = report; apercu.DocumentSource = report; ReportState = ReportState.Opened; }
        // Enregistrer : la commande SaveFile passe aux gestionnaires inscrits, qui écrivent la mise en page où le programme la garde.
        internal void ExecCommand(ReportCommand command)
        {
            // Every registered handler gets the command with an empty argument array, and
            // CanHandleCommand is never asked, unlike DevExpress, which consults CanHandleCommand
            // and its useNextHandler flag to decide which handler takes a command.
            foreach (var g in gestionnaires.ToList()) g.HandleCommand(command, new object[0]);
        }
    }
    public class XRDesignMdiController
    {
        public event DesignerLoadedEventHandler DesignPanelLoaded;
        /// <summary>
        /// Both SetCommandVisibility overloads do nothing in this stub, whereas DevExpress shows or
        /// hides the command in the designer's toolbar, menus, context menus or verbs.
        /// </summary>
        public void SetCommandVisibility(ReportCommand command, CommandVisibility visibility) { }
        public void SetCommandVisibility(ReportCommand[] commands, CommandVisibility visibility) { }
        /// <summary>
        /// Handlers get a null DesignerHost here, unlike DevExpress, which passes the loaded
        /// designer's IDesignerHost; the sender is the design panel.
        /// </summary>
        internal void OnDesignPanelLoaded(XRDesignPanel panel) => DesignPanelLoaded?.Invoke(panel, new DesignerLoadedEventArgs(null));
    }
    // Le concepteur simple : le rapport ouvert dans son panneau, et le bouton Enregistrer de l'hôte.
    public class XRDesignForm : Form
    {
        public XRDesignForm()
        {
            Text = "Designer"; Size = new Size(900, 700); StartPosition = FormStartPosition.CenterParent;
            var barre = new ToolStrip();
            barre.Items.Add("Enregistrer / Save", null, (s, e) => DesignPanel.ExecCommand(ReportCommand.SaveFile));
            Controls.Add(DesignPanel); Controls.Add(barre);
        }
        public XRDesignMdiController DesignMdiController { get; } = new XRDesignMdiController();
        internal XRDesignPanel DesignPanel { get; } = new XRDesignPanel { Dock = DockStyle.Fill };
        /// <summary>
        /// Does nothing in this stub; DevExpress shows or hides the named dock panels, such as the
        /// field list, property grid, report explorer and toolbox.
        /// </summary>
        public void SetWindowVisibility(DesignDockPanelType panels, bool visible) { }
        internal void OpenReport(XtraReport report)
        {
            DesignPanel.OpenReport(report);
            DesignMdiController.OnDesignPanelLoaded(DesignPanel);
        }
    }
    public class ReportDesignTool : IDisposable
    {
        public ReportDesignTool(XtraReport report) { Report = report; }
        public XtraReport Report { get; }
        public XRDesignForm DesignForm { get; } = new XRDesignForm();
        public void ShowDesignerDialog() { DesignForm.OpenReport(Report); DesignForm.ShowDialog(); }
        public void Dispose() => DesignForm.Dispose();
    }
}

namespace DevExpress.XtraPrinting.Preview
{
    public class DocumentViewer : ScrollableControl
    {
        object source; float zoom = 1f; Brick survol;
        public DocumentViewer() { AutoScroll = true; BackColor = Color.Gray; DoubleBuffered = true; }
        public object DocumentSource { get => source; set { source = value; var r = Rapport; if (r != null && r.Pages.Count == 0) r.CreateDocument(); Recalculer(); } }
        XtraReport Rapport => source as XtraReport;
        public PrintingSystemBase PrintingSystem => Rapport?.PrintingSystem;
        public float Zoom { get => zoom; set { zoom = Math.Max(0.1f, Math.Min(5f, value)); Recalculer(); } }
        public void InitiateDocumentCreation() { Rapport?.CreateDocument(); Recalculer(); }
        public void Print() { var r = Rapport; if (r != null) new ReportPrintTool(r).PrintDialog(); }
        const float Marge = 10f;
        float Echelle => zoom * 96f / 72f;
        void Recalculer()
        {
            var pages = Rapport?.Pages; float w = 0, h = Marge;
            if (pages != null) foreach (var p in pages) { w = Math.Max(w, p.Taille.Width * Echelle); h += p.Taille.Height * Echelle + Marge; }
            AutoScrollMinSize = new Size((int)(w + 2 * Marge), (int)h); Invalidate();
        }
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e); var pages = Rapport?.Pages; if (pages == null) return;
            float y = Marge + AutoScrollPosition.Y;
            foreach (var p in pages)
            {
                float ph = p.Taille.Height * Echelle, x = Marge + AutoScrollPosition.X;
                if (y + ph >= 0 && y <= Height)
                {
                    var st = e.Graphics.Save();
                    e.Graphics.FillRectangle(Brushes.White, x, y, p.Taille.Width * Echelle, ph);
                    e.Graphics.PageUnit = GraphicsUnit.Pixel; e.Graphics.TranslateTransform(x, y); e.Graphics.ScaleTransform(zoom * 96f / e.Graphics.DpiX, zoom * 96f / e.Graphics.DpiY);
                    Rendu.Peindre(p, new Rendu.CanevasGdi(e.Graphics));
                    e.Graphics.Restore(st);
                }
                y += ph + Marge;
            }
        }
        Brick Trouver(Point pt)
        {
            var pages = Rapport?.Pages; if (pages == null) return null;
            float y = Marge + AutoScrollPosition.Y;
            foreach (var p in pages)
            {
                float ph = p.Taille.Height * Echelle;
                if (pt.Y >= y && pt.Y < y + ph)
                {
                    var q = new PointF((pt.X - Marge - AutoScrollPosition.X) / Echelle, (pt.Y - y) / Echelle);
                    return p.Bricks.LastOrDefault(b => b.Source != null && b.Source.HasPreviewHandlers && b.Rect.Contains(q));
                }
                y += ph + Marge;
            }
            return null;
        }
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e); var b = Trouver(e.Location); survol = b;
            if (b != null) b.Source.OnPreview(2, new XtraReports.UI.PreviewMouseEventArgs(b, e.Button));
            Cursor = b != null && !string.IsNullOrEmpty(b.Url) ? Cursors.Hand : Cursors.Default;
        }
        protected override void OnMouseClick(MouseEventArgs e) { base.OnMouseClick(e); var b = Trouver(e.Location); b?.Source.OnPreview(0, new XtraReports.UI.PreviewMouseEventArgs(b, e.Button)); }
        protected override void OnMouseDoubleClick(MouseEventArgs e) { base.OnMouseDoubleClick(e); var b = Trouver(e.Location); b?.Source.OnPreview(1, new XtraReports.UI.PreviewMouseEventArgs(b, e.Button)); }
    }
    public class PrintPreviewFormEx : Form
    {
        public PrintPreviewFormEx() : this(null) { }
        public PrintPreviewFormEx(XtraReport report)
        {
            Text = report?.DisplayName ?? ""; Size = new Size(900, 1000); StartPosition = FormStartPosition.CenterScreen;
            Viewer = new DocumentViewer { Dock = DockStyle.Fill };
            var barre = new ToolStrip();
            barre.Items.Add("Imprimer / Print", null, (s, e) => Viewer.Print());
            barre.Items.Add("PDF", null, (s, e) => { var r = report; if (r == null) return; using (var d = new SaveFileDialog { Filter = "PDF (*.pdf)|*.pdf", FileName = (r.DisplayName ?? "rapport") + ".pdf" }) if (d.ShowDialog(this) == DialogResult.OK) r.ExportToPdf(d.FileName); });
            barre.Items.Add("+", null, (s, e) => Viewer.Zoom *= 1.25f);
            barre.Items.Add("-", null, (s, e) => Viewer.Zoom /= 1.25f);
            Controls.Add(Viewer); Controls.Add(barre);
            if (report != null) Viewer.DocumentSource = report;
        }
        public DocumentViewer Viewer { get; }
        public PrintingSystemBase PrintingSystem => Viewer.PrintingSystem;
    }
}
