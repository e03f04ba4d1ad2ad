// Stand-in for Syncfusion WinForms (not to be used): tab control, tab pages, splash and the small controls the Designers create.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Syncfusion.Windows.Forms
{
    [Flags] public enum FolderBrowserStyles { None = 0, BrowseForComputer = 0x1000, BrowseForPrinter = 0x2000 }

    public class FolderBrowser : Component
    {
        public FolderBrowser() { }
        public FolderBrowser(IContainer container) { container.Add(this); }
        public FolderBrowserStyles Style { get; set; }
    }

    public class ButtonAdv : Button
    {
        public Size BeforeTouchSize { get; set; }
        public bool IsBackStageButton { get; set; }
    }
}

namespace Syncfusion.Windows.Forms.Tools
{
    public enum TabSizeMode { Normal, Fixed, ShrinkToFit }
    public class TabRendererMetro { }
    public class AutoLabel : Label { }

    public class ToolTipInfo
    {
        public ToolTipTextInfo Body { get; } = new ToolTipTextInfo();
        public class ToolTipTextInfo { public string Text { get; set; } }
    }

    public delegate void SelectedIndexChangingEventHandler(object sender, SelectedIndexChangingEventArgs args);

    public class SelectedIndexChangingEventArgs : CancelEventArgs
    {
        public SelectedIndexChangingEventArgs(int newSelectedIndex) { NewSelectedIndex = newSelectedIndex; }
        public int NewSelectedIndex { get; }
    }

    public class TabControlAdv : TabControl, ISupportInitialize
    {
        internal readonly List<TabPageAdv> Order = new List<TabPageAdv>();
        public void BeginInit() { }
        public void EndInit() { }
        /// <summary>
        /// These appearance settings and the ones after them are only stored in this stub and never
        /// change drawing, which stays that of the plain TabControl; Syncfusion paints the tabs
        /// with them.
        /// </summary>
        public Type TabStyle { get; set; }
        public Font ActiveTabFont { get; set; }
        public Size BeforeTouchSize { get; set; }
        public BorderStyle BorderStyle { get; set; }
        public bool BorderVisible { get; set; }
        public int BorderWidth { get; set; }
        public Color CloseButtonForeColor { get; set; }
        public Color CloseButtonHoverForeColor { get; set; }
        public Color CloseButtonPressedForeColor { get; set; }
        public Color InactiveTabColor { get; set; }
        public Color TabPanelBackColor { get; set; }
        public bool FocusOnTabClick { get; set; } = true;
        public bool RotateTextWhenVertical { get; set; }
        /// <summary>
        /// ShrinkToFit is mapped to Normal here, and reading it back gives Normal, so tabs keep
        /// their natural width instead of shrinking to fit as under Syncfusion.
        /// </summary>
        public new TabSizeMode SizeMode { get => base.SizeMode == System.Windows.Forms.TabSizeMode.Fixed ? TabSizeMode.Fixed : TabSizeMode.Normal; set => base.SizeMode = value == TabSizeMode.Fixed ? System.Windows.Forms.TabSizeMode.Fixed : System.Windows.Forms.TabSizeMode.Normal; }
        public StringAlignment TextAlignment { get; set; }
        public StringAlignment TextLineAlignment { get; set; }
        public event SelectedIndexChangingEventHandler SelectedIndexChanging;

        // Mono's TabControl stores the new index before it raises Selecting; while SelectedIndexChanging runs,
        // the selected tab is still the one being left, as under Syncfusion.
        static readonly System.Reflection.FieldInfo IndexMono = typeof(TabControl).GetField("selected_index", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
        int quitte = -1;

        protected override void OnDeselecting(TabControlCancelEventArgs e)
        {
            base.OnDeselecting(e);
            quitte = e.TabPageIndex;
        }

        protected override void OnSelecting(TabControlCancelEventArgs e)
        {
            base.OnSelecting(e);
            if (e.Cancel || e.TabPageIndex < 0) return;
            if (e.TabPage is TabPageAdv p && !p.TabEnabled) { e.Cancel = true; return; }
            var a = new SelectedIndexChangingEventArgs(e.TabPageIndex);
            IndexMono?.SetValue(this, quitte);
            SelectedIndexChanging?.Invoke(this, a);
            IndexMono?.SetValue(this, e.TabPageIndex);
            e.Cancel = a.Cancel;
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            if (!(e.Control is TabPageAdv p)) return;
            if (!Order.Contains(p)) Order.Add(p);
            p.Owner = this;
            if (!p.TabVisible) TabPages.Remove(p);
        }
    }

    public class TabPageAdv : TabPage
    {
        bool visible = true;
        internal TabControlAdv Owner;
        public TabPageAdv() { }
        public TabPageAdv(string text) : base(text) { }
        // A hidden page leaves the tab control here, but its controls keep binding through it, as under Syncfusion.
        public override BindingContext BindingContext { get => base.BindingContext ?? Owner?.BindingContext; set => base.BindingContext = value; }
        /// <summary>
        /// The tab image, close button and tooltip below are only stored in this stub and never
        /// shown, unlike Syncfusion, which draws them on the tab.
        /// </summary>
        public Image Image { get; set; }
        public Size ImageSize { get; set; }
        public bool ShowCloseButton { get; set; }
        public bool ThemesEnabled { get; set; }
        public Color TabForeColor { get; set; }
        public bool TabEnabled { get; set; } = true;
        public Font TabFont { get; set; }
        public ToolTipInfo SuperTooltip { get; set; }

        public bool TabVisible
        {
            get => visible;
            set
            {
                if (visible == value) return;
                visible = value;
                var o = Owner;
                if (o == null) return;
                if (!value) { if (Parent == o) o.TabPages.Remove(this); return; }
                if (Parent != null) return;
                int i = 0;
                foreach (var p in o.Order) { if (p == this) break; if (p.Parent == o) i++; }
                o.TabPages.Insert(i, this);
            }
        }
    }

    public class SplashControl : Component
    {
        public SplashControl() { }
        public SplashControl(IContainer container) { container.Add(this); }
        /// <summary>
        /// AutoMode is only stored, so nothing appears until ShowSplash is called, whereas
        /// Syncfusion shows the splash by itself when the host form loads.
        /// </summary>
        public bool AutoMode { get; set; } = true;
        public Form HostForm { get; set; }
        public Image SplashImage { get; set; }
        public int TimerInterval { get; set; } = 5000;
        public event EventHandler SplashClosed;

        public void ShowSplash(bool show)
        {
            var f = new Form { FormBorderStyle = FormBorderStyle.None, StartPosition = FormStartPosition.CenterScreen, ShowInTaskbar = false, TopMost = true, BackgroundImage = SplashImage, BackgroundImageLayout = ImageLayout.Stretch, ClientSize = SplashImage?.Size ?? new Size(400, 300) };
            var t = new Timer { Interval = Math.Max(1, TimerInterval) };
            t.Tick += (s, e) => { t.Dispose(); f.Close(); SplashClosed?.Invoke(this, EventArgs.Empty); };
            // The splash goes with its host window when that closes first.
            if (HostForm != null) HostForm.Disposed += (s, e) => { t.Dispose(); f.Dispose(); };
            t.Start();
            f.Show();
        }
    }
}
