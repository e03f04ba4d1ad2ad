// Stand-in for DevExpress (not served): XtraBars ribbon, bar items and links, and XtraNavBar, drawn with WinForms buttons whose clicks raise ItemClick.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraBars
{
    public enum BarItemVisibility { Always, Never, OnlyInCustomizing, OnlyInRuntime }
    public class ItemClickEventArgs : EventArgs
    {
        public ItemClickEventArgs(BarItem item, BarItemLink link) { Item = item; Link = link; }
        public BarItem Item { get; }
        public BarItemLink Link { get; }
    }
    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);
    public class ListItemClickEventArgs : EventArgs
    {
        public ListItemClickEventArgs(int index) { Index = index; }
        public int Index { get; }
    }
    public delegate void ListItemClickEventHandler(object sender, ListItemClickEventArgs e);
    public class SuperToolTip
    {
        public ToolTipItemCollection Items { get; } = new ToolTipItemCollection();
        public override string ToString() => string.Join(Environment.NewLine, Items);
    }
    public class ToolTipItemCollection : List<string>
    {
        public void AddTitle(string s) => Add(s);
    }
    public class BarItemAppearance
    {
        public AppearanceObject Normal { get; } = new AppearanceObject();
        public AppearanceObject Hovered { get; } = new AppearanceObject();
        public AppearanceObject Pressed { get; } = new AppearanceObject();
        public AppearanceObject Disabled { get; } = new AppearanceObject();
    }

    /// <summary>
    /// Nothing here paints bars on Form; items show only through a RibbonControl's page groups,
    /// whereas DevExpress docks and draws this manager's bars on the form it is given.
    /// </summary>
    public class BarManager : Component
    {
        public BarManager() { }
        public BarManager(IContainer c) { c?.Add(this); }
        public List<BarItem> Items { get; } = new List<BarItem>();
        public Control ActiveEditor { get; internal set; }
        public object Images { get; set; }
        public object LargeImages { get; set; }
        public Form Form { get; set; }
        public int MaxItemId { get; set; }
        protected internal DevExpress.XtraBars.ViewInfo.BarSelectionInfo SelectionInfo { get; } = new DevExpress.XtraBars.ViewInfo.BarSelectionInfo();
    }

    public class BarItem : Component
    {
        string caption; bool enabled = true; BarItemVisibility visibility;
        internal readonly List<Control> views = new List<Control>();
        public BarItem() { }
        public BarItem(BarManager manager, string caption) { Manager = manager; this.caption = caption; manager?.Items.Add(this); }
        public event ItemClickEventHandler ItemClick, ItemDoubleClick, ItemPress;
        public BarManager Manager { get; set; }
        public string Name { get; set; }
        public int Id { get; set; }
        public object Tag { get; set; }
        public int ImageIndex { get; set; } = -1;
        public int LargeImageIndex { get; set; } = -1;
        public Image Image { get; set; }
        public string Hint { get; set; }
        public RibbonItemStyles RibbonStyle { get; set; }
        public SuperToolTip SuperTip { get; set; } = new SuperToolTip();
        public BarItemAppearance ItemAppearance { get; } = new BarItemAppearance();
        public DevExpress.XtraEditors.ImageOptions ImageOptions { get; } = new DevExpress.XtraEditors.ImageOptions();
        public List<BarItemLink> Links { get; } = new List<BarItemLink>();
        public string Caption { get => caption; set { caption = value; foreach (var v in views) if (!(v is TextBoxBase)) v.Text = value; } }
        public bool Enabled { get => enabled; set { enabled = value; foreach (var v in views) v.Enabled = value; } }
        /// <summary>
        /// Only Never hides the views here, so OnlyInCustomizing items still show at run time,
        /// whereas DevExpress shows them only during customization.
        /// </summary>
        public BarItemVisibility Visibility { get => visibility; set { visibility = value; foreach (var v in views) v.Visible = value != BarItemVisibility.Never; } }
        public void PerformClick() => OnClick(Links.FirstOrDefault());
        internal virtual void OnClick(BarItemLink link) => ItemClick?.Invoke(this, new ItemClickEventArgs(this, link));
        internal void OnDoubleClick(BarItemLink link) => ItemDoubleClick?.Invoke(this, new ItemClickEventArgs(this, link));
        internal virtual BarItemLink CreateLink() => new BarItemLink();
        internal BarItemLink NewLink(bool beginGroup) { var l = CreateLink(); l.Item = this; l.BeginGroup = beginGroup; Links.Add(l); return l; }
        internal virtual Control CreateView(BarItemLink link, RibbonControl ribbon)
        {
            var b = new Button { Text = caption, AutoSize = true, Enabled = enabled, Visible = visibility != BarItemVisibility.Never, Tag = link, ImageAlign = ContentAlignment.MiddleLeft, TextImageRelation = TextImageRelation.ImageBeforeText };
            var img = ribbon?.ImageOf(this); if (img != null) b.Image = img;
            b.Click += (s, e) => OnClick(link);
            // This never fires, because a WinForms Button raises no DoubleClick; DevExpress raises
            // ItemDoubleClick on a double click of the link.
            b.DoubleClick += (s, e) => OnDoubleClick(link);
            // Hint is never shown here and the tip is the SuperTip lines as plain text; DevExpress
            // also shows Hint as the item's tooltip.
            if (SuperTip.Items.Count > 0) new ToolTip().SetToolTip(b, SuperTip.ToString());
            return Track(b);
        }
        internal Control Track(Control c) { views.Add(c); c.Disposed += (s, e) => views.Remove(c); return c; }
        public override string ToString() => caption;
    }
    public class BarButtonItem : BarItem
    {
        public BarButtonItem() { }
        public BarButtonItem(BarManager manager, string caption) : base(manager, caption) { }
        /// <summary>
        /// ButtonStyle is stored only: a Check or DropDown button acts as a plain button here, with
        /// no down state or arrow as in DevExpress.
        /// </summary>
        public BarButtonStyle ButtonStyle { get; set; }
    }
    public enum BarButtonStyle { Default, Check, DropDown, CheckDropDown }
    public class BarLargeButtonItem : BarButtonItem { }
    public class BarStaticItem : BarItem
    {
        internal override Control CreateView(BarItemLink link, RibbonControl ribbon) { var l = new Label { Text = Caption, AutoSize = true, Enabled = Enabled, Padding = new Padding(0, 6, 0, 0), Tag = link }; l.Click += (s, e) => OnClick(link); return Track(l); }
    }
    public class BarHeaderItem : BarStaticItem { }
    public class BarCheckItem : BarItem
    {
        bool chk;
        public BarCheckItem() { }
        public BarCheckItem(BarManager manager, bool check = false) : base(manager, "") { chk = check; }
        public event ItemClickEventHandler CheckedChanged;
        /// <summary>
        /// GroupIndex is ignored here, so checking one item does not uncheck the others of its
        /// group as in DevExpress, and CheckBoxVisibility changes nothing.
        /// </summary>
        public object GroupIndex { get; set; }
        public bool Checked { get => chk; set { if (chk == value) return; chk = value; foreach (var v in views.OfType<CheckBox>()) v.Checked = value; CheckedChanged?.Invoke(this, new ItemClickEventArgs(this, Links.FirstOrDefault())); } }
        public CheckBoxVisibility CheckBoxVisibility { get; set; }
        internal override Control CreateView(BarItemLink link, RibbonControl ribbon)
        {
            var c = new CheckBox { Text = Caption, Appearance = System.Windows.Forms.Appearance.Button, AutoSize = true, Checked = chk, Enabled = Enabled, Tag = link };
            if (ItemAppearance.Normal.Font != null) c.Font = ItemAppearance.Normal.Font;
            c.Click += (s, e) => { Checked = c.Checked; OnClick(link); };
            return Track(c);
        }
    }
    public enum CheckBoxVisibility { None, BeforeText, AfterText }
    public class BarEditItem : BarItem
    {
        object value;
        public BarEditItem() { }
        public BarEditItem(BarManager manager, RepositoryItem edit) : base(manager, "") { Edit = edit; }
        public event EventHandler EditValueChanged, ShownEditor, HiddenEditor;
        public RepositoryItem Edit { get; set; }
        public int EditWidth { get; set; } = 100;
        public int EditHeight { get; set; }
        public object EditValue
        {
            get => value;
            set { this.value = value; foreach (var v in views.OfType<TextBox>()) v.Text = Text(value); EditValueChanged?.Invoke(this, EventArgs.Empty); }
        }
        static string Text(object v) => v is DateTime d ? d.ToShortDateString() : v?.ToString() ?? "";
        internal override BarItemLink CreateLink() => new BarEditItemLink();
        /// <summary>
        /// Every editor kind becomes a plain TextBox here, whereas DevExpress builds the editor the
        /// RepositoryItem describes; text reaches EditValue only on Validated, as a DateTime for
        /// RepositoryItemDateEdit when it parses and as a string otherwise, and the untracked
        /// caption label ignores later Caption changes.
        /// </summary>
        internal override Control CreateView(BarItemLink link, RibbonControl ribbon)
        {
            var p = new FlowLayoutPanel { AutoSize = true, WrapContents = false, Margin = new Padding(2), Tag = link };
            p.Controls.Add(new Label { Text = Caption, AutoSize = true, Padding = new Padding(0, 6, 0, 0) });
            var t = new TextBox { Width = EditWidth, Text = Text(value), Enabled = Enabled };
            t.Validated += (s, e) => { if (t.Text != Text(value)) { EditValue = Edit is RepositoryItemDateEdit && DateTime.TryParse(t.Text, out var d) ? (object)d : t.Text; } };
            t.Enter += (s, e) => { if (Manager != null) Manager.ActiveEditor = t; ShownEditor?.Invoke(this, EventArgs.Empty); };
            t.Leave += (s, e) => HiddenEditor?.Invoke(this, EventArgs.Empty);
            p.Controls.Add(t); Track(t);
            return p;
        }
    }
    public class BarListItem : BarItem
    {
        public event ListItemClickEventHandler ListItemClick;
        public StringList Strings { get; } = new StringList();
        public int ItemIndex { get; set; } = -1;
        public bool ShowChecks { get; set; }
        internal override BarItemLink CreateLink() => new BarListItemLink();
        internal void Choose(int i) { ItemIndex = i; ListItemClick?.Invoke(this, new ListItemClickEventArgs(i)); }
        internal ContextMenuStrip Menu(BarItemLink link) { var m = new ContextMenuStrip(); for (int i = 0; i < Strings.Count; i++) { int k = i; m.Items.Add(Strings[i], null, (s, e) => Choose(k)); } return m; }
        /// <summary>
        /// The list is a button opening a context menu of Strings, not entries drawn in place as in
        /// DevExpress, and ShowChecks marks no choice.
        /// </summary>
        internal override Control CreateView(BarItemLink link, RibbonControl ribbon)
        {
            var b = (Button)base.CreateView(link, ribbon);
            b.Click += (s, e) => Menu(link).Show(b, new Point(0, b.Height));
            return b;
        }
    }
    public class StringList : List<string> { public void AddRange(string[] a) => base.AddRange(a); public void AddRange(object[] a) => base.AddRange(a.Select(o => o?.ToString())); }
    public class BarCustomContainerItem : BarItem
    {
        public BarCustomContainerItem() { }
        public BarCustomContainerItem(BarManager manager, string caption) : base(manager, caption) { }
        public BarItemLinkCollection ItemLinks { get; } = new BarItemLinkCollection(null);
        internal override BarItemLink CreateLink() => new BarCustomContainerItemLink();
        internal ContextMenuStrip Menu()
        {
            var m = new ContextMenuStrip();
            foreach (var l in ItemLinks) { if (l.BeginGroup && m.Items.Count > 0) m.Items.Add(new ToolStripSeparator()); var ll = l; m.Items.Add(l.Item.Caption, null, (s, e) => ll.Item.OnClick(ll)).Enabled = l.Item.Enabled; }
            return m;
        }
        internal override Control CreateView(BarItemLink link, RibbonControl ribbon)
        {
            var b = (Button)base.CreateView(link, ribbon);
            b.MouseUp += (s, e) => { if (e.Button == MouseButtons.Right || ItemLinks.Count > 0) Menu().Show(b, new Point(0, b.Height)); };
            return b;
        }
    }
    public class BarSubItem : BarCustomContainerItem
    {
        public BarSubItem() { }
        public BarSubItem(BarManager manager, string caption) : base(manager, caption) { }
        internal override BarItemLink CreateLink() => new BarSubItemLink();
    }
    public class BarLinkContainerItem : BarCustomContainerItem { }

    public class BarItemLink
    {
        bool visible = true;
        public BarItem Item { get; internal set; }
        public bool BeginGroup { get; set; }
        public string Caption { get => Item?.Caption; set { if (Item != null) Item.Caption = value; } }
        public bool Visible { get => visible; set { visible = value; foreach (var v in Item.views) if (Equals(v.Tag, this) || Equals(v.Parent?.Tag, this)) (v.Parent is FlowLayoutPanel f && f.Tag == this ? f : v).Visible = value; } }
        public bool Enabled { get => Item.Enabled; set => Item.Enabled = value; }
        public void Focus() { foreach (var v in Item.views) if (v.Tag == this || v.Parent?.Tag == this) v.Focus(); }
        public override string ToString() => Item?.Caption;
    }
    public class BarCustomContainerItemLink : BarItemLink
    {
        public new BarCustomContainerItem Item => (BarCustomContainerItem)base.Item;
        /// <summary>
        /// The menu opens at the mouse cursor here, not under the link as in DevExpress.
        /// </summary>
        public void OpenMenu() => Item.Menu().Show(Cursor.Position);
    }
    public class BarSubItemLink : BarCustomContainerItemLink
    {
        public new BarSubItem Item => (BarSubItem)base.Item;
    }
    public class BarEditItemLink : BarItemLink
    {
        public new BarEditItem Item => (BarEditItem)base.Item;
        public void ShowEditor() => Focus();
        public object EditValue { get => Item.EditValue; set => Item.EditValue = value; }
    }
    public class BarListItemLink : BarItemLink
    {
        public new BarListItem Item => (BarListItem)base.Item;
        public void OpenMenu() => Item.Menu(this).Show(Cursor.Position);
    }
    public class BarItemLinkCollection : IEnumerable<BarItemLink>
    {
        readonly List<BarItemLink> links = new List<BarItemLink>();
        internal Action Changed;
        internal BarItemLinkCollection(Action changed) { Changed = changed; }
        public int Count => links.Count;
        public BarItemLink this[int i] => links[i];
        public BarItemLink Add(BarItem item) => Add(item, false);
        public BarItemLink Add(BarItem item, bool beginGroup) { var l = item.NewLink(beginGroup); links.Add(l); Changed?.Invoke(); return l; }
        public void AddRange(BarItem[] items) { foreach (var i in items) links.Add(i.NewLink(false)); Changed?.Invoke(); }
        public void Remove(BarItemLink l) { links.Remove(l); l.Item?.Links.Remove(l); Changed?.Invoke(); }
        public void Remove(BarItem item) { foreach (var l in links.Where(x => x.Item == item).ToList()) Remove(l); }
        public void Clear() { foreach (var l in links) l.Item?.Links.Remove(l); links.Clear(); Changed?.Invoke(); }
        public IEnumerator<BarItemLink> GetEnumerator() => links.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => links.GetEnumerator();
    }
}

namespace DevExpress.XtraBars.ViewInfo
{
    public class BarSelectionInfo
    {
        public BarItemLink HighlightedLink { get; set; }
        public BarItemLink PressedLink { get; set; }
    }
}

namespace DevExpress.XtraBars.Ribbon
{
    public enum RibbonItemStyles { Default = 0, Large = 1, SmallWithText = 2, SmallWithoutText = 4, All = 7 }
    public enum RibbonPageGroupState { Auto, Expanded, Collapsed }
    public enum ShowPageHeadersMode { Default, Show, Hide, ShowOnMultiplePages }
    public enum RibbonQuickAccessToolbarLocation { Default, Above, Below, Hidden }
    public enum RibbonControlStyle { Default, Office2007, Office2010, Office2013, Office2019, MacOffice, TabletOffice, OfficeUniversal }
    /// <summary>
    /// Quick-access links are kept but never drawn here, unlike DevExpress, which shows them as
    /// ToolbarLocation sets.
    /// </summary>
    public class RibbonQuickAccessToolbar { public bool ShowCustomizeItem { get; set; } = true; public BarItemLinkCollection ItemLinks { get; } = new BarItemLinkCollection(null); }
    public class RibbonPageCategoriesOptions { public bool ShowCaptions { get; set; } = true; }
    public class RibbonBarManager : BarManager
    {
        public RibbonBarManager(RibbonControl ribbon) { Ribbon = ribbon; }
        public RibbonControl Ribbon { get; }
    }
    /// <summary>
    /// These links are never shown here, since no application button is drawn.
    /// </summary>
    public class ApplicationMenu : Component
    {
        public ApplicationMenu() { }
        public ApplicationMenu(IContainer c) { c?.Add(this); }
        public RibbonControl Ribbon { get; set; }
        public BarItemLinkCollection ItemLinks { get; } = new BarItemLinkCollection(null);
        public string Name { get; set; }
    }

    public class RibbonPage : Component
    {
        internal RibbonControl ribbon;
        bool visible = true;
        public RibbonPage() { Groups = new RibbonPageGroupCollection(this); }
        public RibbonPage(string text) : this() { Text = text; }
        public string Name { get; set; }
        public string Text { get; set; }
        public object Tag { get; set; }
        public bool Visible { get => visible; set { visible = value; ribbon?.Rebuild(); } }
        public RibbonPageGroupCollection Groups { get; }
        public RibbonControl Ribbon => ribbon;
    }
    public class RibbonPageGroupCollection : List<RibbonPageGroup>
    {
        readonly RibbonPage page;
        internal RibbonPageGroupCollection(RibbonPage p) { page = p; }
        public new void Add(RibbonPageGroup g) { g.page = page; base.Add(g); page.ribbon?.Rebuild(); }
        public void AddRange(RibbonPageGroup[] gs) { foreach (var g in gs) { g.page = page; base.Add(g); } page.ribbon?.Rebuild(); }
    }
    public class RibbonPageCollection : List<RibbonPage>
    {
        readonly RibbonControl ribbon;
        internal RibbonPageCollection(RibbonControl r) { ribbon = r; }
        public new void Add(RibbonPage p) { p.ribbon = ribbon; base.Add(p); ribbon.Rebuild(); }
        public void AddRange(RibbonPage[] ps) { foreach (var p in ps) { p.ribbon = ribbon; base.Add(p); } ribbon.Rebuild(); }
    }
    public class RibbonPageGroupItemLinkCollection : BarItemLinkCollection
    {
        internal RibbonPageGroupItemLinkCollection(Action changed) : base(changed) { }
    }
    public class RibbonPageGroup : Component
    {
        internal RibbonPage page;
        bool visible = true, enabled = true;
        public RibbonPageGroup() { ItemLinks = new RibbonPageGroupItemLinkCollection(() => Ribbon?.Rebuild()); }
        public RibbonPageGroup(string text) : this() { Text = text; }
        public string Name { get; set; }
        public string Text { get; set; }
        public object Tag { get; set; }
        public RibbonPageGroupState State { get; set; }
        public bool AllowTextClipping { get; set; } = true;
        public bool ShowCaptionButton { get; set; } = true;
        public bool Visible { get => visible; set { visible = value; Ribbon?.Rebuild(); } }
        public bool Enabled { get => enabled; set { enabled = value; Ribbon?.Rebuild(); } }
        public RibbonPageGroupItemLinkCollection ItemLinks { get; }
        public RibbonPage Page => page;
        public RibbonControl Ribbon => page?.ribbon;
    }

    public class RibbonControl : UserControl, ISupportInitialize
    {
        readonly FlowLayoutPanel host = new FlowLayoutPanel { Dock = DockStyle.Fill, AutoScroll = true, WrapContents = true };
        RibbonBarManager manager; DevExpress.XtraBars.Ribbon.ViewInfo.RibbonViewInfo viewInfo; int init; RibbonPage selected;
        public RibbonControl()
        {
            Pages = new RibbonPageCollection(this);
            Controls.Add(host);
            Dock = DockStyle.Top; Height = 60;
            ExpandCollapseItem = new BarButtonItem { Name = "ExpandCollapseItem" };
            SearchEditItem = new BarEditItem { Name = "SearchEditItem" };
        }
        protected virtual RibbonBarManager CreateBarManager() => new RibbonBarManager(this);
        protected virtual DevExpress.XtraBars.Ribbon.ViewInfo.RibbonViewInfo CreateViewInfo() => new DevExpress.XtraBars.Ribbon.ViewInfo.RibbonViewInfo(this);
        public RibbonBarManager Manager => manager ?? (manager = CreateBarManager());
        public DevExpress.XtraBars.Ribbon.ViewInfo.RibbonViewInfo ViewInfo => viewInfo ?? (viewInfo = CreateViewInfo());
        public RibbonPageCollection Pages { get; }
        public List<BarItem> Items => Manager.Items;
        public BarButtonItem ExpandCollapseItem { get; }
        public BarEditItem SearchEditItem { get; }
        public RibbonQuickAccessToolbar Toolbar { get; } = new RibbonQuickAccessToolbar();
        public RibbonPageCategoriesOptions OptionsPageCategories { get; } = new RibbonPageCategoriesOptions();
        public object Images { get; set; }
        public object LargeImages { get; set; }
        public int MaxItemId { get; set; }
        public DefaultBoolean DrawGroupCaptions { get; set; }
        public DefaultBoolean DrawGroupsBorderMode { get; set; }
        public DefaultBoolean ShowApplicationButton { get; set; }
        public DefaultBoolean ShowDisplayOptionsMenuButton { get; set; }
        public DefaultBoolean ShowExpandCollapseButton { get; set; }
        public DefaultBoolean ShowMoreCommandsButton { get; set; }
        public DefaultBoolean ShowPageHeadersInFormCaption { get; set; }
        public DefaultBoolean ShowSearchItem { get; set; }
        public ShowPageHeadersMode ShowPageHeadersMode { get; set; }
        public bool ShowToolbarCustomizeItem { get; set; }
        public bool ShowCategoryInCaption { get; set; }
        /// <summary>
        /// Minimized, RibbonStyle, ToolbarLocation and the Show and Draw options are stored only
        /// and change nothing drawn here, unlike in DevExpress.
        /// </summary>
        public bool Minimized { get; set; }
        public RibbonQuickAccessToolbarLocation ToolbarLocation { get; set; }
        public RibbonControlStyle RibbonStyle { get; set; }
        public object ApplicationButtonDropDownControl { get; set; }
        public RibbonPage SelectedPage { get => selected ?? Pages.FirstOrDefault(p => p.Visible); set { selected = value; Rebuild(); } }
        public void BeginInit() => init++;
        public void EndInit() { if (init > 0) init--; Rebuild(); }
        public void ForceInitialize() => Rebuild();
        /// <summary>
        /// The choice ignores ImageOptions and the item's RibbonStyle, taking Image, then a large,
        /// then a small index; DevExpress picks the glyph by the link's displayed size.
        /// </summary>
        internal Image ImageOf(BarItem item)
        {
            if (item.Image != null) return item.Image;
            if (item.LargeImageIndex >= 0 && LargeImages is ImageList l && item.LargeImageIndex < l.Images.Count) return l.Images[item.LargeImageIndex];
            if (item.ImageIndex >= 0 && Images is ImageList s && item.ImageIndex < s.Images.Count) return s.Images[item.ImageIndex];
            return null;
        }
        /// <summary>
        /// Only the selected page's visible groups are drawn, with no page tabs or group captions,
        /// so pages change only by setting SelectedPage; DevExpress draws both by default. Each
        /// call disposes every view and makes new ones, and Track's Disposed handler drops the old
        /// ones from each item's views.
        /// </summary>
        internal void Rebuild()
        {
            if (init > 0) return;
            host.SuspendLayout();
            foreach (Control c in host.Controls.Cast<Control>().ToList()) c.Dispose();
            host.Controls.Clear();
            var page = SelectedPage;
            if (page != null)
                foreach (var g in page.Groups.Where(x => x.Visible))
                {
                    if (host.Controls.Count > 0) host.Controls.Add(new Label { Width = 2, Height = 30, BorderStyle = BorderStyle.Fixed3D });
                    foreach (var l in g.ItemLinks)
                    {
                        var v = l.Item.CreateView(l, this);
                        if (!g.Enabled) v.Enabled = false;
                        v.Visible = l.Visible && l.Item.Visibility != BarItemVisibility.Never;
                        host.Controls.Add(v);
                    }
                }
            host.ResumeLayout();
        }
    }
    /// <summary>
    /// No ItemLinks are drawn here, unlike the DevExpress status bar.
    /// </summary>
    public class RibbonStatusBar : UserControl { public RibbonControl Ribbon { get; set; } public BarItemLinkCollection ItemLinks { get; } = new BarItemLinkCollection(null); }
    public class RibbonForm : Form { public RibbonControl Ribbon { get; set; } }
}

namespace DevExpress.XtraBars.Ribbon.ViewInfo
{
    public class BaseRibbonViewInfo
    {
        public BaseRibbonViewInfo(RibbonControl ribbon) { Ribbon = ribbon; }
        public RibbonControl Ribbon { get; }
        public RibbonBarManager Manager => Ribbon?.Manager;
        public Control OwnerControl => Ribbon;
    }
    public class RibbonViewInfo : BaseRibbonViewInfo
    {
        public RibbonViewInfo(RibbonControl ribbon) : base(ribbon) { }
        protected virtual RibbonItemViewInfoCalculator CreateItemCalculator() => new RibbonItemViewInfoCalculator(this);
        protected virtual RibbonPanelViewInfo CreatePanelInfo() => new RibbonPanelViewInfo(this);
        public new RibbonBarManager Manager => base.Manager;
        public RibbonPageGroupCaptionViewInfo Caption { get; } = new RibbonPageGroupCaptionViewInfo();
    }
    public class RibbonPanelViewInfo
    {
        public RibbonPanelViewInfo(RibbonViewInfo viewInfo) { ViewInfo = viewInfo; }
        public RibbonViewInfo ViewInfo { get; }
        protected virtual RibbonPageGroupViewInfo CreateGroupViewInfo(RibbonPageGroup group) => new RibbonPageGroupViewInfo(ViewInfo, group);
    }
    public class RibbonPageGroupCaptionViewInfo { public Rectangle ClientBounds { get; set; } public Rectangle Bounds { get; set; } }
    public class RibbonPageGroupViewInfo
    {
        public RibbonPageGroupViewInfo(RibbonViewInfo viewInfo, RibbonPageGroup group) { ViewInfo = viewInfo; PageGroup = group; }
        public RibbonViewInfo ViewInfo { get; }
        public RibbonPageGroup PageGroup { get; }
        public RibbonPageGroupCaptionViewInfo Caption { get; } = new RibbonPageGroupCaptionViewInfo();
        public Rectangle Bounds { get; set; }
        protected virtual DevExpress.XtraBars.Ribbon.Drawing.RibbonPanelGroupPainter CreatePanelGroupPainter() => new DevExpress.XtraBars.Ribbon.Drawing.RibbonPanelGroupPainter();
    }
    public class RibbonItemViewInfo : ObjectInfoArgs, DevExpress.Utils.Drawing.Animation.ISupportXtraAnimation
    {
        public object Item { get; set; }
        public object Owner { get; set; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public Rectangle CaptionBounds { get; set; }
        public Rectangle GlyphBounds { get; set; }
    }
    public class RibbonEditItemViewInfo : RibbonItemViewInfo
    {
        public Rectangle EditBounds { get; set; }
        public DevExpress.XtraEditors.ViewInfo.BaseEditViewInfo EditViewInfo { get; } = new DevExpress.XtraEditors.ViewInfo.BaseEditViewInfo();
        public DevExpress.XtraEditors.Drawing.BaseEditPainter EditPainter { get; } = new DevExpress.XtraEditors.Drawing.BaseEditPainter();
    }
    /// <summary>
    /// No calculator, panel or painter hook here is ever called, as this ribbon draws with WinForms
    /// controls, so overrides of them change nothing, unlike DevExpress, which paints items through
    /// them.
    /// </summary>
    public class RibbonItemViewInfoCalculator
    {
        public RibbonItemViewInfoCalculator(BaseRibbonViewInfo viewInfo) { ViewInfo = viewInfo; }
        public BaseRibbonViewInfo ViewInfo { get; }
        protected virtual void CheckItemViewInfo(GraphicsCache cache, RibbonItemViewInfo item) { }
        protected virtual void DrawSelection(GraphicsCache cache, RibbonItemViewInfo item) { }
        protected virtual bool ShouldDrawTextOnGlass(RibbonItemViewInfo item) => false;
        public virtual void DrawButton(GraphicsCache cache, RibbonItemViewInfo item) { }
        public virtual void DrawDropDownButton(GraphicsCache cache, RibbonItemViewInfo item) { }
        public virtual void DrawLargeButton(GraphicsCache cache, RibbonItemViewInfo item) { }
        public virtual void DrawLargeDropDownButton(GraphicsCache cache, RibbonItemViewInfo item) { }
        public virtual void DrawEditItem(GraphicsCache cache, RibbonItemViewInfo item) { }
    }
}

namespace DevExpress.XtraBars.Ribbon.Drawing
{
    public class RibbonPanelGroupPainter : ObjectPainter
    {
        public virtual void DrawBackground(ObjectInfoArgs e) { }
    }
    public class RibbonItemPainter : ObjectPainter { }
    public class RibbonDrawInfo : ObjectInfoArgs
    {
        public RibbonDrawInfo(DevExpress.XtraBars.Ribbon.ViewInfo.RibbonItemViewInfo itemInfo) : base(itemInfo?.Cache, itemInfo?.Bounds ?? Rectangle.Empty) { ItemInfo = itemInfo; }
        public DevExpress.XtraBars.Ribbon.ViewInfo.RibbonItemViewInfo ItemInfo { get; }
    }
}

namespace DevExpress.XtraNavBar
{
    /// <summary>
    /// Caption and Enabled are read only when the bar rebuilds and Visible is never read;
    /// DevExpress updates links at once and hides all links of an invisible item.
    /// </summary>
    public class NavBarItem : Component
    {
        public NavBarItem() { }
        public NavBarItem(string caption) { Caption = caption; }
        public event DevExpress.XtraNavBar.ViewInfo.NavBarLinkEventHandler LinkClicked;
        public string Caption { get; set; }
        public string Name { get; set; }
        public object Tag { get; set; }
        public bool Enabled { get; set; } = true;
        public bool Visible { get; set; } = true;
        internal void OnClicked(NavBarItemLink l) => LinkClicked?.Invoke(this, new DevExpress.XtraNavBar.ViewInfo.NavBarLinkEventArgs(l));
    }
    public class NavBarItemLink
    {
        public NavBarItemLink(NavBarItem item) { Item = item; }
        public NavBarItem Item { get; }
        public NavBarGroup Group { get; internal set; }
        public string Caption => Item.Caption;
        public bool Visible { get; set; } = true;
    }
    public class NavBarItemLinkCollection : List<NavBarItemLink>
    {
        readonly NavBarGroup group;
        internal NavBarItemLinkCollection(NavBarGroup g) { group = g; }
        public NavBarItemLink Add(NavBarItem item) { var l = new NavBarItemLink(item) { Group = group }; base.Add(l); group.NavBar?.Rebuild(); return l; }
        public void AddRange(NavBarItemLink[] links) { foreach (var l in links) { l.Group = group; base.Add(l); } group.NavBar?.Rebuild(); }
    }
    public class NavBarGroup : Component
    {
        public NavBarGroup() { ItemLinks = new NavBarItemLinkCollection(this); }
        public NavBarGroup(string caption) : this() { Caption = caption; }
        internal NavBarControl NavBar;
        public string Caption { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// Expanded and ActiveGroup are ignored here: every visible group always lists its links,
        /// whereas DevExpress collapses a group whose Expanded is false.
        /// </summary>
        public bool Expanded { get; set; } = true;
        public bool Visible { get; set; } = true;
        public NavBarItemLinkCollection ItemLinks { get; }
    }
    public class NavBarGroupCollection : List<NavBarGroup>
    {
        readonly NavBarControl bar;
        internal NavBarGroupCollection(NavBarControl b) { bar = b; }
        public new NavBarGroup Add(NavBarGroup g) { g.NavBar = bar; base.Add(g); bar.Rebuild(); return g; }
        public void AddRange(NavBarGroup[] gs) { foreach (var g in gs) { g.NavBar = bar; base.Add(g); } bar.Rebuild(); }
    }
    public class NavBarControl : UserControl, ISupportInitialize
    {
        readonly FlowLayoutPanel host = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, WrapContents = false, AutoScroll = true };
        NavBarItemLink selected;
        public NavBarControl() { Groups = new NavBarGroupCollection(this); Controls.Add(host); }
        public event DevExpress.XtraNavBar.ViewInfo.NavBarSelectedLinkChangedEventHandler SelectedLinkChanged;
        public event DevExpress.XtraNavBar.ViewInfo.NavBarLinkEventHandler LinkClicked;
        public NavBarGroupCollection Groups { get; }
        public List<NavBarItem> Items { get; } = new List<NavBarItem>();
        public NavBarGroup ActiveGroup { get; set; }
        public object LinkSelectionMode { get; set; }
        public NavBarItemLink SelectedLink
        {
            get => selected;
            set { if (selected == value) return; selected = value; Paint(); SelectedLinkChanged?.Invoke(this, new DevExpress.XtraNavBar.ViewInfo.NavBarSelectedLinkChangedEventArgs(value?.Group, value)); }
        }
        public void BeginInit() { }
        public void EndInit() => Rebuild();
        void Paint() { foreach (Control c in host.Controls) if (c is LinkLabel l) l.BackColor = l.Tag == selected ? SystemColors.Highlight : Color.Transparent; }
        internal void Rebuild()
        {
            host.Controls.Clear();
            foreach (var g in Groups.Where(x => x.Visible))
            {
                host.Controls.Add(new Label { Text = g.Caption, Font = new Font(Font, FontStyle.Bold), AutoSize = true, Margin = new Padding(2, 8, 2, 2) });
                foreach (var l in g.ItemLinks.Where(x => x.Visible))
                {
                    var ll = new LinkLabel { Text = l.Item.Caption, Tag = l, AutoSize = true, Margin = new Padding(12, 2, 2, 2), Enabled = l.Item.Enabled };
                    var link = l;
                    ll.LinkClicked += (s, e) => { SelectedLink = link; link.Item.OnClicked(link); LinkClicked?.Invoke(this, new DevExpress.XtraNavBar.ViewInfo.NavBarLinkEventArgs(link)); };
                    host.Controls.Add(ll);
                }
            }
            Paint();
        }
    }
}

namespace DevExpress.XtraNavBar.ViewInfo
{
    public class NavBarSelectedLinkChangedEventArgs : EventArgs
    {
        public NavBarSelectedLinkChangedEventArgs(NavBarGroup group, NavBarItemLink link) { Group = group; Link = link; }
        public NavBarGroup Group { get; }
        public NavBarItemLink Link { get; }
    }
    public delegate void NavBarSelectedLinkChangedEventHandler(object sender, NavBarSelectedLinkChangedEventArgs e);
    public class NavBarLinkEventArgs : EventArgs
    {
        public NavBarLinkEventArgs(NavBarItemLink link) { Link = link; }
        public NavBarItemLink Link { get; }
    }
    public delegate void NavBarLinkEventHandler(object sender, NavBarLinkEventArgs e);
}
