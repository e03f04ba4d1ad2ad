/*
 * Subclasses WinForms, DevExpress and Syncfusion controls to give them a fixed look. Two of them
 * only turn on double buffering. The grid sets its styles in the constructor and also corrects
 * cell assignment under Mono. The ribbon swaps in its own view info, bar manager, item calculator
 * and group painter. Its item calculator raises CustomDrawBarItemLink before drawing each item, so
 * a handler can paint an item itself, and it falls back to default drawing otherwise. The switch
 * paints a checkbox as a track and a round thumb. The RED, GREEN and BLUE constants are shared by
 * the grid headers and the switch thumb.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;



namespace RENSATIX.CustomCtrl
{
    //pour enlever les bugs d'affichage a l'install du logiciel
    class CustomLstView : ListView
    {
        public CustomLstView()
        {
            // ici nous activons le double buffering    
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
        }
    }
    class CustomTblLayoutPnl : TableLayoutPanel
    {
        public CustomTblLayoutPnl()
        {
            // ici nous activons le double buffering    
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
        }
    }
    class CustomDataGridView : DataGridView
    {
        /// <summary>
        /// These are the red, green and blue parts of the column header background. They are public
        /// so that CustomSwitch can reuse the same color for its unchecked thumb.
        /// </summary>
        public const int RED = 22;
        public const int GREEN = 165;
        public const int BLUE = 220;
        public CustomDataGridView()
        {
            // Style 3 is used for alternating rows. Style 4 is used for column headers.
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            dataGridViewCellStyle3.BackColor = SystemColors.GradientInactiveCaption;
            DataGridViewCellStyle dataGridViewCellStyle4 = new DataGridViewCellStyle();
            dataGridViewCellStyle4.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = Color.FromArgb(RED, GREEN, BLUE);
            dataGridViewCellStyle4.Font = new Font("Microsoft Sans Serif", 9F,
                FontStyle.Regular, GraphicsUnit.Point, (0));
            dataGridViewCellStyle4.ForeColor = SystemColors.Window;
            dataGridViewCellStyle4.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = DataGridViewTriState.False;
            // Header visual styles must be off, or the system theme paints the headers and the
            // colors of style 4 are ignored.
            EnableHeadersVisualStyles = false;
            ColumnHeadersDefaultCellStyle = dataGridViewCellStyle4;
            AllowUserToResizeRows = false;
            AlternatingRowsDefaultCellStyle = dataGridViewCellStyle3;
            // Selected body cells use the plain control colors, while headers select with
            // Highlight.
            DefaultCellStyle.SelectionBackColor = SystemColors.Control;
            DefaultCellStyle.SelectionForeColor = SystemColors.ControlText;
            // Row heights follow their content, and users can't drag them, because
            // AllowUserToResizeRows is false.
            AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
            BackgroundColor = SystemColors.ButtonHighlight;
            BorderStyle = BorderStyle.None;
            CellBorderStyle = DataGridViewCellBorderStyle.None;
            ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            GridColor = SystemColors.ButtonHighlight;
            Location = new Point(0, 0);
            MultiSelect = false;
            Name = "dataGridView1";
            RowHeadersVisible = false;
            SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            TabIndex = 0;
            TabStop = false;
            // ici nous activons le double buffering qui est désormais géré    
            // par notre classe descendante de datagridview    
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
        }
        // Sous Mono, « Cells[colonne] = cellule » insère la cellule devant celle de la colonne au lieu de la
        // remplacer comme WinForms : la cellule repoussée derrière la nouvelle est retirée.
        protected override void OnRowsAdded(DataGridViewRowsAddedEventArgs e)
        {
            // Every newly added row is hooked. For example, RowIndex 4 with RowCount 3 hooks rows
            // 4, 5 and 6.
            for (int i = e.RowIndex; i < e.RowIndex + e.RowCount; i++)
                Rows[i].Cells.CollectionChanged += (s, a) =>
                {
                    // Take ColumnCount 3, where column 1 is given a new cell. If the collection
                    // grows to 4, the displaced old cell sits at the new cell's ColumnIndex + 1,
                    // which is 2, and removing it brings the count back to 3. The removal raises a
                    // Remove action, so this handler doesn't run again for it.
                    var cellules = (DataGridViewCellCollection)s;
                    if (a.Action == System.ComponentModel.CollectionChangeAction.Add && cellules.Count > ColumnCount)
                        cellules.RemoveAt(((DataGridViewCell)a.Element).ColumnIndex + 1);
                };
            // The hooks are attached before the base raises RowsAdded, so handlers of that event
            // that assign cells are already covered.
            base.OnRowsAdded(e);
        }
    }
    public class DXRibbonControl : DevExpress.XtraBars.Ribbon.RibbonControl
    {
        /// <summary>
        /// Returning custom view info brings in the custom item calculator and the custom group
        /// painter.
        /// </summary>
        protected override DevExpress.XtraBars.Ribbon.ViewInfo.RibbonViewInfo CreateViewInfo()
        {
            return new MyRibbonViewInfo(this);
        }
        /// <summary>
        /// The custom manager exposes SelectionInfo, which IsItemHotTracked reads.
        /// </summary>
        protected override DevExpress.XtraBars.Ribbon.RibbonBarManager CreateBarManager()
        {
            return new MyRibbonBarManager(this);
        }
        private class MyRibbonViewInfo : DevExpress.XtraBars.Ribbon.ViewInfo.RibbonViewInfo
        {
            public MyRibbonViewInfo(DevExpress.XtraBars.Ribbon.RibbonControl ribbonControl)
                : base(ribbonControl)
            {
            }
            protected override DevExpress.XtraBars.Ribbon.ViewInfo.RibbonItemViewInfoCalculator CreateItemCalculator()
            {
                return new MyRibbonItemViewInfoCalculator(this);
            }
            /// <summary>
            /// as gives null if the manager is some other type. Here it comes from
            /// CreateBarManager, which makes a MyRibbonBarManager.
            /// </summary>
            public MyRibbonBarManager Manager
            {
                get { return base.Manager as MyRibbonBarManager; }
            }
            protected override DevExpress.XtraBars.Ribbon.ViewInfo.RibbonPanelViewInfo CreatePanelInfo()
            {
                return new MyRibbonPanelViewInfo(this);
            }
        }
        private class MyRibbonPanelViewInfo : DevExpress.XtraBars.Ribbon.ViewInfo.RibbonPanelViewInfo
        {
            public MyRibbonPanelViewInfo(DevExpress.XtraBars.Ribbon.ViewInfo.RibbonViewInfo viewInfo)
                : base(viewInfo)
            {
            }
            protected override DevExpress.XtraBars.Ribbon.ViewInfo.RibbonPageGroupViewInfo CreateGroupViewInfo(DevExpress.XtraBars.Ribbon.RibbonPageGroup group)
            {
                // Every page group gets the custom view info, and so the custom painter.
                return new MyRibbonPageGroupViewInfo(ViewInfo, group);
            }
        }
        private class MyRibbonPageGroupViewInfo : DevExpress.XtraBars.Ribbon.ViewInfo.RibbonPageGroupViewInfo
        {
            public MyRibbonPageGroupViewInfo(DevExpress.XtraBars.Ribbon.ViewInfo.RibbonViewInfo viewInfo, DevExpress.XtraBars.Ribbon.RibbonPageGroup group) : base(viewInfo, group) { }
            protected override DevExpress.XtraBars.Ribbon.Drawing.RibbonPanelGroupPainter CreatePanelGroupPainter()
            {
                // The painter is built with the bounds of the group caption's client area.
                return new MyRibbonPanelGroupPainter(ViewInfo.Caption.ClientBounds);
            }
        }
        private class MyRibbonPanelGroupPainter : DevExpress.XtraBars.Ribbon.Drawing.RibbonPanelGroupPainter
        {
            Rectangle group_bound;
            public MyRibbonPanelGroupPainter(Rectangle group_bound)
            {
                this.group_bound = group_bound;
            }
            public override void DrawBackground(DevExpress.Utils.Drawing.ObjectInfoArgs e)
            {
                // The skin's group background is replaced by a light green fill over the whole
                // area in e.Bounds.
                e.Graphics.FillRectangle(Brushes.LightGreen, e.Bounds);
            }
        }
        private class MyRibbonBarManager : DevExpress.XtraBars.Ribbon.RibbonBarManager
        {
            public MyRibbonBarManager(DevExpress.XtraBars.Ribbon.RibbonControl ribbonControl)
                : base(ribbonControl)
            {
            }
            /// <summary>
            /// Re-exposes the base SelectionInfo as internal, so the item calculator can read the
            /// highlighted link.
            /// </summary>
            internal DevExpress.XtraBars.ViewInfo.BarSelectionInfo SelectionInfo
            {
                get { return base.SelectionInfo; }
            }
        }
        private class MyRibbonItemViewInfoCalculator : DevExpress.XtraBars.Ribbon.ViewInfo.RibbonItemViewInfoCalculator
        {
            public MyRibbonItemViewInfoCalculator(DevExpress.XtraBars.Ribbon.ViewInfo.BaseRibbonViewInfo viewInfo)
                : base(viewInfo)
            {
            }
            /// <summary>
            /// Draws one item through XtraAnimator's helper, with a new RibbonItemPainter and draw
            /// info built from the item.
            /// </summary>
            public static void DrawItem(DevExpress.Utils.Drawing.GraphicsCache cache, DevExpress.XtraBars.Ribbon.ViewInfo.RibbonItemViewInfo itemInfo)
            {
                DevExpress.Utils.Drawing.Animation.XtraAnimator.Current.DrawAnimationHelper(cache, itemInfo.Owner as DevExpress.Utils.Drawing.Animation.ISupportXtraAnimation, itemInfo,
                    new DevExpress.XtraBars.Ribbon.Drawing.RibbonItemPainter(), new DevExpress.XtraBars.Ribbon.Drawing.RibbonDrawInfo(itemInfo),
                    null, itemInfo);
            }
            /// <summary>
            /// Item views are checked before their bounds are copied into the event args. If a
            /// handler sets Handled, default painting is skipped, but DrawSelection still runs over
            /// the custom drawing.
            /// </summary>
            public override void DrawButton(DevExpress.Utils.Drawing.GraphicsCache cache, DevExpress.XtraBars.Ribbon.ViewInfo.RibbonItemViewInfo item)
            {
                CheckItemViewInfo(cache, item);
                // item.Item as BarItemLink gives null when the item is not a link. Hot tracking is
                // worked out once, here.
                CustomDrawBarItemEventArgs ea = new CustomDrawBarItemEventArgs(cache, item.Appearance, item.Bounds, item.CaptionBounds, item.GlyphBounds, item.Item as DevExpress.XtraBars.BarItemLink, IsItemHotTracked(item));
                Ribbon.RaiseCustomDrawBarItemLink(ea);
                if (!ea.Handled)
                    base.DrawButton(cache, item);
                else DrawSelection(cache, item);
            }
            /// <summary>
            /// This follows the same raise, then default or selection pattern as DrawButton.
            /// </summary>
            public override void DrawDropDownButton(DevExpress.Utils.Drawing.GraphicsCache cache, DevExpress.XtraBars.Ribbon.ViewInfo.RibbonItemViewInfo item)
            {
                CheckItemViewInfo(cache, item);
                CustomDrawBarItemEventArgs ea = new CustomDrawBarItemEventArgs(cache, item.Appearance, item.Bounds, item.CaptionBounds, item.GlyphBounds, item.Item as DevExpress.XtraBars.BarItemLink, IsItemHotTracked(item));
                Ribbon.RaiseCustomDrawBarItemLink(ea);
                if (!ea.Handled)
                    base.DrawDropDownButton(cache, item);
                else DrawSelection(cache, item);
            }
            /// <summary>
            /// Large drop-down buttons follow the same pattern.
            /// </summary>
            public override void DrawLargeDropDownButton(DevExpress.Utils.Drawing.GraphicsCache cache, DevExpress.XtraBars.Ribbon.ViewInfo.RibbonItemViewInfo item)
            {
                CheckItemViewInfo(cache, item);
                CustomDrawBarItemEventArgs ea = new CustomDrawBarItemEventArgs(cache, item.Appearance, item.Bounds, item.CaptionBounds, item.GlyphBounds, item.Item as DevExpress.XtraBars.BarItemLink, IsItemHotTracked(item));
                Ribbon.RaiseCustomDrawBarItemLink(ea);
                if (!ea.Handled)
                    base.DrawLargeDropDownButton(cache, item);
                else DrawSelection(cache, item);
            }
            /// <summary>
            /// Edit items differ only in the handled case: the embedded editor is still painted
            /// before the selection.
            /// </summary>
            public override void DrawEditItem(DevExpress.Utils.Drawing.GraphicsCache cache, DevExpress.XtraBars.Ribbon.ViewInfo.RibbonItemViewInfo item)
            {
                CheckItemViewInfo(cache, item);
                CustomDrawBarItemEventArgs ea = new CustomDrawBarItemEventArgs(cache, item.Appearance, item.Bounds, item.CaptionBounds, item.GlyphBounds, item.Item as DevExpress.XtraBars.BarItemLink, IsItemHotTracked(item));
                Ribbon.RaiseCustomDrawBarItemLink(ea);
                if (!ea.Handled)
                    base.DrawEditItem(cache, item);
                else
                {
                    DevExpress.XtraBars.Ribbon.ViewInfo.RibbonEditItemViewInfo editInfo = (DevExpress.XtraBars.Ribbon.ViewInfo.RibbonEditItemViewInfo)item;
                    // With no editor area there is nothing to paint, and the selection is also
                    // skipped.
                    if (editInfo.EditBounds.IsEmpty)
                        return;
                    DevExpress.Utils.Paint.XPaint oldPaint = null;
                    DevExpress.XtraEditors.Drawing.ControlGraphicsInfoArgs ee = new DevExpress.XtraEditors.Drawing.ControlGraphicsInfoArgs(editInfo.EditViewInfo, cache, editInfo.EditBounds, ShouldDrawTextOnGlass(item));
                    // When the ribbon is disabled, the editor's view info is set to Disabled so it
                    // paints greyed out.
                    if (!ViewInfo.OwnerControl.Enabled)
                        ee.ViewInfo.State = DevExpress.Utils.Drawing.ObjectState.Disabled;
                    editInfo.EditPainter.Draw(ee);
                    if (oldPaint != null) cache.Paint = oldPaint;
                    DrawSelection(cache, item);
                }
            }
            /// <summary>
            /// Large buttons follow the same pattern as DrawButton.
            /// </summary>
            public override void DrawLargeButton(DevExpress.Utils.Drawing.GraphicsCache cache, DevExpress.XtraBars.Ribbon.ViewInfo.RibbonItemViewInfo item)
            {
                CheckItemViewInfo(cache, item);
                CustomDrawBarItemEventArgs ea = new CustomDrawBarItemEventArgs(cache, item.Appearance, item.Bounds, item.CaptionBounds, item.GlyphBounds, item.Item as DevExpress.XtraBars.BarItemLink, IsItemHotTracked(item));
                Ribbon.RaiseCustomDrawBarItemLink(ea);
                if (!ea.Handled)
                    base.DrawLargeButton(cache, item);
                else DrawSelection(cache, item);
            }
            protected virtual bool IsItemHotTracked(DevExpress.XtraBars.Ribbon.ViewInfo.RibbonItemViewInfo item)
            {
                // This is true only for the item whose link the manager reports as highlighted,
                // usually the one under the mouse.
                return ViewInfo.Manager.SelectionInfo.HighlightedLink == item.Item;
            }
            public MyRibbonViewInfo ViewInfo
            {
                get { return base.ViewInfo as MyRibbonViewInfo; }
            }
            public DXRibbonControl Ribbon
            {
                // The cast to DXRibbonControl is needed to call the internal
                // RaiseCustomDrawBarItemLink.
                get { return ViewInfo.Ribbon as DXRibbonControl; }
            }
        }
        public delegate void CustomDrawBarItemEventHandler(object sender, CustomDrawBarItemEventArgs e);
        /// <summary>
        /// A handler can paint the item with the args' Cache and bounds, then set Handled to true
        /// to stop default drawing.
        /// </summary>
        public event CustomDrawBarItemEventHandler CustomDrawBarItemLink;
        internal void RaiseCustomDrawBarItemLink(CustomDrawBarItemEventArgs e)
        {
            // With no subscribers Handled stays false, so each item is drawn the default way.
            if (CustomDrawBarItemLink != null) CustomDrawBarItemLink(this, e);
        }
        /// <summary>
        /// Every value is read-only except Handled, which is the only value passed back to the
        /// calculator.
        /// </summary>
        public class CustomDrawBarItemEventArgs : EventArgs
        {
            private DevExpress.Utils.Drawing.GraphicsCache cache;
            private DevExpress.Utils.AppearanceObject appearance;
            private Rectangle bounds;
            private Rectangle captionBounds;
            private Rectangle glyphBounds;
            private DevExpress.XtraBars.BarItemLink itemLink;
            private bool isItemHotTracked;
            private bool handled = false;
            public CustomDrawBarItemEventArgs(DevExpress.Utils.Drawing.GraphicsCache cache, DevExpress.Utils.AppearanceObject appearance,
                Rectangle bounds, Rectangle captionBounds, Rectangle glyphBounds, DevExpress.XtraBars.BarItemLink itemLink, bool isItemHotTracked)
            {
                this.cache = cache;
                this.appearance = appearance;
                this.bounds = bounds;
                this.captionBounds = captionBounds;
                this.glyphBounds = glyphBounds;
                this.itemLink = itemLink;
                this.isItemHotTracked = isItemHotTracked;
            }
            public DevExpress.Utils.Drawing.GraphicsCache Cache { get { return cache; } }
            public DevExpress.Utils.AppearanceObject Appearance { get { return appearance; } }
            public Rectangle Bounds { get { return bounds; } }
            public Rectangle CaptionBounds { get { return captionBounds; } }
            public Rectangle GlyphBounds { get { return glyphBounds; } }
            public DevExpress.XtraBars.BarItemLink ItemLink { get { return itemLink; } }
            public bool IsItemHotTracked { get { return isItemHotTracked; } }
            public bool Handled
            {
                get
                {
                    return handled;
                }
                set
                {
                    handled = value;
                }
            }
        }
    }
    public class CustomTabCtrl : Syncfusion.Windows.Forms.Tools.TabControlAdv
    {
        public CustomTabCtrl()
        {
            this.TabStop = false;
            // TabStyle takes a renderer Type, not an instance. Here it selects the metro renderer.
            this.TabStyle = typeof(Syncfusion.Windows.Forms.Tools.TabRendererMetro);
            this.BorderStyle = BorderStyle.None;
            this.BorderVisible = false;
            this.BorderWidth = 3;
            // Transparent inactive tabs and a transparent tab panel let the parent's background
            // show through.
            this.InactiveTabColor = Color.Transparent;
            this.TabPanelBackColor = Color.Transparent;
            this.TextAlignment = StringAlignment.Near;
        }
    }
    public class CustomSwitch : CheckBox
    {
        public CustomSwitch()
        {
            // With UserPaint and AllPaintingInWmPaint the control draws itself entirely in
            // OnPaint. That is why OnPaint calls OnPaintBackground itself.
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint, true);
            // Padding.All is used as the track's inset, and also as the radius of its end arcs.
            Padding = new Padding(6);
        }
        protected override void OnPaint(PaintEventArgs e)
        {
            OnPaintBackground(e);
            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
            using (GraphicsPath path = new GraphicsPath())
            {
                // This is the same color as the grid's column headers, used for the unchecked
                // thumb.
                Color costumBlue = Color.FromArgb(CustomDataGridView.RED, CustomDataGridView.GREEN, CustomDataGridView.BLUE);
                int radius = Padding.All;
                // Take Height 30 and Width 120. The radius is 6 and the diameter 18, so the left
                // arc is at (6,6) and the right arc at x 120 - 18 - 6 - 45 = 51. The track then
                // runs from x 6 to 69, ending 45 px short of the right edge.
                int diameter = Height - 2 * radius;
                path.AddArc(radius, radius, diameter, diameter, 90, 180);
                path.AddArc(Width - diameter - radius - 45, radius, diameter, diameter, -90, 180);
                path.CloseFigure();
                e.Graphics.FillPath(Checked ? Brushes.DarkGray : Brushes.LightGray, path);
                // With Height 30 the thumb is 29 px across. Checked, it sits at x 120 - 29 - 1 -
                // 45 = 45, so it spans 45 to 74. Unchecked, it starts at 0. Either way it
                // overhangs the end of the track.
                diameter = Height - 1; // To outline the thumb. Use Height - 1.
                Rectangle thumbBounds = Checked
                    ? new Rectangle(Width - diameter - 1 - 45, 0, diameter, diameter)
                    : new Rectangle(0, 0, diameter, diameter);
                // The thumb is blue when unchecked and GradientInactiveCaption when checked, and
                // the track is dark gray when checked and light gray when unchecked.
                e.Graphics.FillEllipse(Checked ? new SolidBrush(SystemColors.GradientInactiveCaption) : new SolidBrush(costumBlue), thumbBounds);
            }
        }
    }
}
