// Stand-in for Qios DevSuite (not served): menu, tool and composite items shown as WinForms tool strip items; toolbars and buttons.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using TS = System.Windows.Forms.ToolStrip;
using TB = System.Windows.Forms.TextBox;

namespace Qios.DevSuite.Components
{
    // Items of a toolbar, caption, page or menu (fixed strip), or the sub-items of an item (owner).
    public class QItems : Collection<QCommand>
    {
        readonly QCommand o; readonly TS s;
        internal QItems(QCommand o, TS s) { this.o = o; this.s = s; }
        public void AddRange(QCommand[] a) { foreach (var x in a) Add(x); }
        public new void Insert(int i, QCommand x) => base.Insert(Math.Min(i, Count), x);
        protected override void InsertItem(int i, QCommand x)
        {
            base.InsertItem(i, x);
            if (o != null) o.Sync(true); else Put(s, x, s.Items.Count - (Count - 1 - i));
        }
        protected override void RemoveItem(int i)
        {
            var x = this[i]; base.RemoveItem(i);
            x.Part?.Owner?.Items.Remove(x.Part); o?.Sync();
        }
        internal static void Put(TS s, QCommand x, int i)
        {
            x.Nested = s is ToolStripDropDown; x.Sync();
            x.Part.Owner?.Items.Remove(x.Part); s.Items.Insert(i, x.Part);
        }
        internal void Deep() { foreach (var x in this) x.Deep(); }
    }

    // The common part of every item: its state, and the ToolStripItem that shows it (rebuilt when its kind changes).
    public class QCommand : Component
    {
        internal ToolStripItem Part; internal bool Nested; char kind;
        string t, tip; Bitmap bmp; Icon ic; bool en = true, vis = true, chk; QItems k; QConfiguration cfg;
        internal QItems Kids => k ??= new QItems(this, null);
        public QConfiguration Configuration => cfg ??= new QGroupPartConfiguration();
        public string ItemName { get; set; }
        public string Title { get => t; set { t = value; Sync(); } }
        public Icon Icon { get => ic; set { ic = value; bmp = value?.ToBitmap(); Sync(); } }
        public bool Enabled { get => en; set { en = value; Sync(); } }
        public bool Visible { get => vis; set { vis = value; Sync(); } }
        public bool Checked { get => chk; set { chk = value; Sync(); } }
        public string ToolTip { get => tip; set { tip = value; Sync(); } }
        internal virtual bool Split => true;
        internal virtual char Kind() => Nested ? 'M' : k?.Count > 0 ? (Split ? 'S' : 'D') : 'B';
        internal virtual void Fire(bool expanded) { }
        internal virtual Image Image => null;
        internal virtual void Decorate() { }
        internal TS Sub => Part is ToolStripDropDownItem d ? d.DropDown : (Part as ToolStripControlHost)?.Control as TS;

        internal virtual ToolStripItem Make(char c) => c switch
        {
            'S' => new ToolStripSplitButton(), 'D' => new ToolStripDropDownButton(), 'M' => new ToolStripMenuItem(),
            '-' => new ToolStripSeparator(), 'L' => new ToolStripLabel(),
            'G' => new ToolStripControlHost(new TS { GripStyle = ToolStripGripStyle.Hidden, Dock = DockStyle.None, CanOverflow = false }),
            _ => new ToolStripButton()
        };

        internal void Sync(bool f = false)
        {
            char c = Kind(); ToolStripItem old = null;
            if (Part == null || c != kind)
            {
                old = Part; kind = c; Part = Make(c); f = true;
                Part.Click += (s, e) => { if (kind == 'B' || kind == 'M' && (Split || k == null || k.Count == 0)) Fire(false); };
                if (Part is ToolStripSplitButton b) b.ButtonClick += (s, e) => Fire(false);
                if (Part is ToolStripDropDownItem d) d.DropDownOpening += (s, e) => Fire(true);
                if (old?.Owner is TS o) { int i = o.Items.IndexOf(old); o.Items.Remove(old); o.Items.Insert(i, Part); }
            }
            if (f && k != null && Sub is TS sub) for (int i = 0; i < k.Count; i++) QItems.Put(sub, k[i], i);
            old?.Dispose();
            var p = Part;
            p.ToolTipText = tip; p.Enabled = en; p.Available = vis;
            if (p is ToolStripButton tb) tb.Checked = chk; else if (p is ToolStripMenuItem mi) mi.Checked = chk;
            if (p is not ToolStripControlHost)
            {
                p.ImageScaling = ToolStripItemImageScaling.None;
                var z = cfg?.IconConfiguration.IconSize ?? Size.Empty;
                p.Image = Image ?? (bmp == null || z.IsEmpty ? bmp : new Bitmap(bmp, z));
                p.Text = t;
            }
            Decorate();
        }

        internal void Deep()
        {
            Sync(); k?.Deep();
            if (Part is ToolStripControlHost { Control: TS s }) s.Size = s.GetPreferredSize(Size.Empty);
        }
    }

    public class QMenuItem : QCommand
    {
        public QMenuItem() { }
        public QMenuItem(IContainer c) { c?.Add(this); }
        public QItems MenuItems => Kids;
        public event QMenuEventHandler MenuItemActivated;
        public event QMenuCancelEventHandler MenuItemActivating;
        internal override void Fire(bool x)
        {
            var c = new QMenuCancelEventArgs(this);
            if (!x) MenuItemActivating?.Invoke(this, c);
            if (!c.Cancel) MenuItemActivated?.Invoke(this, new QMenuEventArgs(this, x));
        }
    }

    public class QToolItem : QMenuItem
    {
        QToolItemType it; bool sep, info;
        public QToolItem() { }
        public QToolItem(IContainer c) : base(c) { }
        public QToolItemType ItemType { get => it; set { it = value; Sync(); } }
        public bool IsSeparator { get => sep; set { sep = value; Sync(); } }
        public bool InformationOnly { get => info; set { info = value; Sync(); } }
        public bool BeginGroup { get; set; }
        public bool CloseMenuOnActivate { get; set; }
        public int ImageIndex { get; set; }
        public int ImageWidth { get; set; }
        public string AccessibleName { get; set; }
        public event EventHandler Click;
        internal override bool Split => it != QToolItemType.DropDownButton;
        internal override char Kind() => sep ? '-' : info ? 'L' : base.Kind();
        internal override void Fire(bool x) { base.Fire(x); if (!x) Click?.Invoke(this, EventArgs.Empty); }
    }

    public class QMenuItemContainer : TS { public Guid PersistGuid { get; set; } }

    public class QToolBar : QMenuItemContainer, ISupportInitialize
    {
        public QToolBar() { Dock = DockStyle.None; GripStyle = ToolStripGripStyle.Hidden; ToolItems = new QItems(null, this); }
        public QItems ToolItems { get; }
        public new QItems Items => ToolItems;
        public QConfiguration Configuration { get; } = new();
        public object RequestedPosition { get; set; }
        public int RowIndex { get; set; }
        public int ToolBarIndex { get; set; }
        public int ItemSpacing { get; set; }
        public Font LocalFont { get => Font; set => Font = value; }
        public bool AllowCornerRounding { get; set; }
        public AnchorAlignment AnchorAlignment { get; set; }
        public string AppearanceKey { get; set; }
        public Padding ButtonHorizontalPadding { get; set; }
        public Padding ButtonVerticalPadding { get; set; }
        public GlassPanelStyle GlassPanel { get; set; }
        public Color ImageMarginColor { get; set; }
        public new Orientation Orientation { get; set; }
        protected override void OnHandleCreated(EventArgs e) { base.OnHandleCreated(e); ToolItems.Deep(); }
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class QToolBarHost : Panel, ISupportInitialize
    {
        public Font LocalFont { get => Font; set => Font = value; }
        public Guid PersistGuid { get; set; }
        public Color BackColor2 { get; set; }
        public QColorScheme ColorScheme { get; } = new();
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class QCompositeItem : QCommand
    {
        public event QCompositeEventHandler ItemActivated;
        public QItems ChildItems => Kids;
        public QItems Items => Kids;
        public QColorScheme ColorScheme { get; } = new();
        public Cursor Cursor { get; set; }
        public Size ControlSize { get; set; }
        internal override bool Split => Configuration.DropDownSeparated;
        internal override void Fire(bool x) { if (!x) ItemActivated?.Invoke(this, new QCompositeEventArgs(this)); }
    }

    public class QCompositeMenuItem : QCompositeItem { }
    public class QCompositeButton : QCompositeItem { }
    public class QCompositeSeparator : QCompositeItem { internal override char Kind() => '-'; }
    public class QCompositeText : QCompositeItem { internal override char Kind() => 'L'; }
    public class QCompositeGroup : QCompositeItem { internal override char Kind() => 'G'; }
    public class QCompositeItemInputBox : QCompositeItem
    {
        public QInputBox InputBox { get; } = new();
        internal override char Kind() => 'I';
        internal override ToolStripItem Make(char c) => new ToolStripControlHost(InputBox);
    }

    public class QTextBox : TB { public string CueText { get; set; } }
    public class QInputBox : QTextBox { }

    public class QButton : Button, ISupportInitialize
    {
        // Qios draws the caption across the button. Mono's Button keeps 4 pixels free on each side and draws no line taller
        // than what is left (TextBoxControl, i.e. LineLimit): a 9-point caption vanished from a 22-pixel button.
        public QButton()
        {
            var f = typeof(ButtonBase).GetField("text_format_flags", BindingFlags.Instance | BindingFlags.NonPublic);
            f?.SetValue(this, (TextFormatFlags)f.GetValue(this) & ~TextFormatFlags.TextBoxControl);
        }
        public QColorScheme ColorScheme { get; } = new();
        public QConfiguration Configuration { get; } = new();
        public QAppearance Appearance { get; } = new();
        public string AppearanceKey { get; set; }
        public string Title { get => Text; set => Text = value; }
        public string ToolTipText { get; set; }
        public AccessoryButtonTypes ButtonType { get; set; }
        public bool DropDownArrows { get; set; }
        public QFontScope FontScope { get; set; }
        public Size ImageScaling { get; set; }
        public Color ImageTransparentColor { get; set; }
        public Font LocalFont { get => Font; set => Font = value; }
        public Orientation Orientation { get; set; }
        public SubItemLayout SubItemLayout { get; set; }
        public void BeginInit() { }
        public void EndInit() { }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            var c = ColorScheme.Get("ButtonBackground1");
            if (c.A == 255) BackColor = c;
            c = ColorScheme.Get("ButtonText");
            if (c.IsEmpty) c = ColorScheme.Get("TextColor");
            if (c.A == 255) ForeColor = c;
            if (Configuration.FontDefinition is QFontDefinition f)
                Font = new Font(f.Family ?? Font.FontFamily.Name, f.Size > 0 ? f.Size : Font.Size,
                    (f.Bold ? FontStyle.Bold : 0) | (f.Italic ? FontStyle.Italic : 0) | (f.Underline ? FontStyle.Underline : 0) | (f.Strikeout ? FontStyle.Strikeout : 0));
        }
    }
}
