// Stand-in for Qios DevSuite (not served): the ribbon form, its caption, the ribbon as tab pages of tool strips, the launch bar and the application menu.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TS = System.Windows.Forms.ToolStrip;

namespace Qios.DevSuite.Components.Ribbon
{
    public enum QRibbonApplicationButtonStyle { Simple, CustomPaint }

    public class QRibbonForm : Form
    {
        bool init, own;
        public QRibbonForm() { init = true; }
        public QColorScheme ColorScheme { get; } = new();
        public QAppearance Appearance { get; } = new();
        public override Color BackColor { get => base.BackColor; set { own |= init; base.BackColor = value; } }
        // Qios draws the form's caption as WinForms draws a control's text, "&&" as one "&"; Mono's title bars show it raw.
        public override string Text { get => base.Text; set => base.Text = value?.Replace("&&", "&"); }
        protected override void OnLoad(EventArgs e)
        {
            var c = ColorScheme.Get("RibbonFormBackground1");
            if (!own && c.A == 255) base.BackColor = c;
            c = ColorScheme.Get("TextColor");
            if (c.A == 255) ForeColor = c;
            base.OnLoad(e);
        }
    }

    public class QRibbonCaption : TS, ISupportInitialize
    {
        readonly ToolStripLabel lbl = new();
        QRibbonApplicationButton ab;
        public QRibbonCaption()
        {
            AutoSize = false; Dock = DockStyle.Top; GripStyle = ToolStripGripStyle.Hidden;
            base.Items.Add(lbl); Items = new QItems(null, this);
        }
        public new QItems Items { get; }
        public QRibbonApplicationButton ApplicationButton { get => ab; set { ab = value; value.Sync(); base.Items.Insert(0, value.Part); } }
        public QConfiguration Configuration { get; } = new();
        public Font LocalFont { get => Font; set => Font = value; }
        public Font CaptionFont { get => lbl.Font; set => lbl.Font = value; }
        public Color BackColor2 { get; set; }
        public Color BorderColor { get; set; }
        public bool AllowCornerRounding { get; set; }
        public bool DoubleClickMaximizesForm { get; set; }
        public bool DrawEmbossed { get; set; }
        public string AppearanceKey { get; set; }
        public GlassPanelStyle GlassPanel { get; set; }
        protected override void OnTextChanged(EventArgs e) { base.OnTextChanged(e); lbl.Text = Text; }
        protected override void OnHandleCreated(EventArgs e) { base.OnHandleCreated(e); ab?.Sync(); Items.Deep(); }
        public void BeginInit() { }
        public void EndInit() { }
    }

    // Pages go to a tab control; other child controls stay on top of it.
    public class QRibbon : Panel, ISupportInitialize
    {
        readonly TabControl t = new() { Dock = DockStyle.Fill };
        readonly List<QRibbonPage> all = new();
        QRibbonPage act; bool arr;
        public QRibbon()
        {
            Controls.Add(t);
            t.SelectedIndexChanged += (s, e) =>
            {
                if (arr) return;
                act = t.SelectedTab as QRibbonPage;
                ActivePageChanged?.Invoke(this, new QTabPageChangeEventArgs(act));
            };
        }
        protected override ControlCollection CreateControlsInstance() => new Cc(this);
        class Cc(Control o) : ControlCollection(o)
        {
            public override void Add(Control c)
            {
                if (c is QRibbonPage p && Owner is QRibbon r) { p.Ribbon = r; r.all.Add(p); r.Arrange(); }
                else { base.Add(c); c.BringToFront(); }
            }
        }
        public event QTabPageChangeEventHandler ActivePageChanged;
        public QRibbonPage ActiveTabPage
        {
            get => t.SelectedTab as QRibbonPage ?? act;
            set { act = value; if (t.TabPages.Contains(value)) t.SelectedTab = value; }
        }
        // Shows the pages whose button is visible, in ButtonOrder.
        internal void Arrange()
        {
            arr = true;
            var w = all.Where(p => p.ButtonVisible).OrderBy(p => p.ButtonOrder).ToList();
            for (int i = 0; i < w.Count; i++)
                if (i >= t.TabPages.Count || t.TabPages[i] != w[i]) { t.TabPages.Remove(w[i]); t.TabPages.Insert(i, w[i]); }
            while (t.TabPages.Count > w.Count) t.TabPages.RemoveAt(w.Count);
            if (w.Contains(act)) t.SelectedTab = act;
            arr = false;
        }
        public Form Form { get; set; }
        public Guid PersistGuid { get; set; }
        public QConfiguration DefaultPageConfiguration { get; } = new();
        public QConfiguration TabStripConfiguration { get; } = new();
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class QRibbonPage : TabPage, ISupportInitialize
    {
        readonly TS s = new() { Dock = DockStyle.Fill, GripStyle = ToolStripGripStyle.Hidden };
        internal QRibbon Ribbon;
        int order; bool bv = true;
        public QRibbonPage() { Controls.Add(s); Items = new QItems(null, s); s.HandleCreated += (a, e) => Items.Deep(); }
        public QItems Items { get; }
        public int ButtonOrder { get => order; set { order = value; Ribbon?.Arrange(); } }
        public bool ButtonVisible { get => bv; set { bv = value; Ribbon?.Arrange(); } }
        public QConfiguration ChildCompositeConfiguration { get; } = new();
        public Guid PersistGuid { get; set; }
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class QRibbonItem : QCompositeMenuItem { }
    public class QRibbonSeparator : QCompositeItem { internal override char Kind() => '-'; }
    public class QRibbonItemGroup : QCompositeItem { internal override char Kind() => 'G'; }
    public class QRibbonPanel : QCompositeItem { internal override char Kind() => 'G'; }
    public class QRibbonLaunchBar : QCompositeItem { internal override char Kind() => 'G'; }

    // The host keeps the size its designer gives it (it is not grown to its items).
    public class QRibbonLaunchBarHost : TS, ISupportInitialize
    {
        QRibbonLaunchBar lb;
        public QRibbonLaunchBarHost() { AutoSize = false; Dock = DockStyle.None; GripStyle = ToolStripGripStyle.Hidden; Items = new QItems(null, this); }
        public new QItems Items { get; }
        public QRibbonLaunchBar LaunchBar { get => lb; set { lb = value; value.Sync(); base.Items.Insert(0, value.Part); } }
        public bool AutoHide { get; set; }
        public QColorScheme ColorScheme { get; } = new();
        public QConfiguration Configuration { get; } = new();
        public Font LocalFont { get => Font; set => Font = value; }
        protected override void OnHandleCreated(EventArgs e) { base.OnHandleCreated(e); lb?.Deep(); Items.Deep(); }
        public void BeginInit() { }
        public void EndInit() { }
    }

    // The application button drops down its CustomChildWindow, a menu of composite items.
    public class QRibbonApplicationButton : QCompositeItem
    {
        QRibbonMenuWindow w;
        public QRibbonMenuWindow CustomChildWindow { get => w; set { w = value; Sync(); } }
        public Image BackgroundImage { get; set; }
        public Image BackgroundImageHot { get; set; }
        public Image BackgroundImagePressed { get; set; }
        internal override char Kind() => 'D';
        internal override Image Image => BackgroundImage;
        internal override void Decorate() { if (w != null) ((ToolStripDropDownItem)Part).DropDown = w; }
    }

    public class QRibbonMenuWindow : ToolStripDropDownMenu
    {
        public QRibbonMenuWindow() { Items = new QItems(null, this); }
        public new QItems Items { get; }
        public QConfiguration CompositeConfiguration { get; } = new();
        public string DocumentCaptionText { get; set; }
        public Size MinimumClientSize { get; set; }
        protected override void OnOpening(CancelEventArgs e) { Items.Deep(); base.OnOpening(e); }
    }
}
