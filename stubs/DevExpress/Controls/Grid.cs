// Stand-in for DevExpress (not served): XtraGrid; GridControl shows its MainView's DataSource in a DataGridView built from the GridColumns.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace DevExpress.XtraGrid
{
    /// <summary>
    /// Hosts a WinForms DataGridView inside the control and drives it from column views. Setting
    /// DataSource or MainView, EndInit, RefreshDataSource or ForceInitialize all call
    /// ColumnView.Bind. Bind rebuilds the grid columns from the visible GridColumns in VisibleIndex
    /// order and then binds the source, or a filtered copy of its list. GridColumn and
    /// OptionsColumn setters call back into ColumnChanged, which patches or resyncs the matching
    /// grid column. GridView hooks the grid's events once per control and re-raises them as view
    /// events with row handles equal to grid row indexes.
    /// </summary>
    public class GridControl : UserControl, ISupportInitialize
    {
        internal readonly DataGridView Grid = new DataGridView { Dock = DockStyle.Fill, AutoGenerateColumns = false, AllowUserToAddRows = false, AllowUserToDeleteRows = false, RowHeadersVisible = false, BackgroundColor = SystemColors.Window };
        object dataSource; BaseView mainView;
        public GridControl()
        {
            Controls.Add(Grid);
            Grid.MouseDown += (s, e) => OnMouseDown(e);
            Grid.MouseUp += (s, e) => OnMouseUp(e);
            Grid.MouseClick += (s, e) => OnMouseClick(e);
            Grid.MouseDoubleClick += (s, e) => OnMouseDoubleClick(e);
            Grid.DoubleClick += (s, e) => OnDoubleClick(e);
            Grid.Click += (s, e) => OnClick(e);
            Grid.KeyDown += (s, e) => OnKeyDown(e);
            Grid.DataError += (s, e) => e.ThrowException = false;
        }
        public object DataSource { get => dataSource; set { dataSource = value; (mainView as ColumnView)?.Bind(); } }
        public string DataMember { get; set; }
        public BaseView MainView { get => mainView; set { mainView = value; if (value != null) { value.GridControl = this; (value as ColumnView)?.Bind(); } } }
        public BaseView DefaultView => mainView;
        public List<BaseView> ViewCollection { get; } = new List<BaseView>();
        public RepositoryItemCollection RepositoryItems { get; } = new RepositoryItemCollection();
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
        /// <summary>
        /// Stored but never read, so no navigator is ever shown, unlike DevExpress, which draws one
        /// when this is true.
        /// </summary>
        public bool UseEmbeddedNavigator { get; set; }
        public void BeginInit() { }
        public void EndInit() => (mainView as ColumnView)?.Bind();
        public void RefreshDataSource() => (mainView as ColumnView)?.Bind();
        /// <summary>
        /// These do nothing, so nothing is held back between them, unlike DevExpress, where they
        /// suspend repainting until EndUpdate.
        /// </summary>
        public void BeginUpdate() { }
        public void EndUpdate() { }
        public void ForceInitialize() => (mainView as ColumnView)?.Bind();
    }
}

namespace DevExpress.XtraGrid.Columns
{
    public enum AutoFilterCondition { Default, Like, Equals, Contains, BeginsWith, EndsWith }
    public enum FixedStyle { None, Left, Right }
    public class OptionsColumn
    {
        internal Action Changed;
        bool allowEdit = true, readOnly;
        public bool AllowEdit { get => allowEdit; set { allowEdit = value; Changed?.Invoke(); } }
        public bool ReadOnly { get => readOnly; set { readOnly = value; Changed?.Invoke(); } }
        public bool AllowFocus { get; set; } = true;
        public bool AllowSort { get; set; } = true;
        public bool AllowMove { get; set; } = true;
        public bool AllowSize { get; set; } = true;
        public bool AllowGroup { get; set; } = true;
        public bool FixedWidth { get; set; }
        public bool ShowCaption { get; set; } = true;
        public bool ShowInCustomizationForm { get; set; } = true;
    }
    public class OptionsColumnFilter
    {
        public bool AllowAutoFilter { get; set; } = true;
        public bool AllowFilter { get; set; } = true;
        public AutoFilterCondition AutoFilterCondition { get; set; }
    }
    public class GridColumn : Component
    {
        internal ColumnView view; internal DataGridViewColumn dgvColumn;
        int visibleIndex = -1, width = 75; string caption;
        public GridColumn() { OptionsColumn.Changed = Changed; }
        void Changed() => view?.ColumnChanged(this);
        public string Name { get; set; }
        public string FieldName { get; set; } = "";
        public string Caption { get => caption; set { caption = value; Changed(); } }
        public string GetCaption() => string.IsNullOrEmpty(caption) ? FieldName : caption;
        public bool Visible { get => visibleIndex >= 0; set { if (value == Visible) return; visibleIndex = value ? (view?.Columns.Count(c => c.Visible) ?? 0) : -1; Changed(); } }
        public int VisibleIndex { get => visibleIndex; set { visibleIndex = value; Changed(); } }
        public int Width { get => width; set { width = value; Changed(); } }
        public int MinWidth { get; set; }
        public int MaxWidth { get; set; }
        /// <summary>
        /// GroupIndex, SortIndex and SortOrder are only stored: rows are never grouped or sorted by
        /// them, unlike DevExpress.
        /// </summary>
        public int GroupIndex { get; set; } = -1;
        public int SortIndex { get; set; } = -1;
        public DevExpress.Data.ColumnSortOrder SortOrder { get; set; }
        public int AbsoluteIndex => view?.Columns.IndexOf(this) ?? -1;
        public string ToolTip { get; set; }
        public object Tag { get; set; }
        public FixedStyle Fixed { get; set; }
        public DevExpress.Data.UnboundColumnType UnboundType { get; set; }
        public RepositoryItem ColumnEdit { get; set; }
        public FormatInfo DisplayFormat { get; } = new FormatInfo();
        public FormatInfo GroupFormat { get; } = new FormatInfo();
        public OptionsColumn OptionsColumn { get; } = new OptionsColumn();
        public OptionsColumnFilter OptionsFilter { get; } = new OptionsColumnFilter();
        /// <summary>
        /// Of this appearance, only a far horizontal alignment is read (in MakeColumn); colours and
        /// fonts set here are ignored, unlike DevExpress.
        /// </summary>
        public AppearanceObject AppearanceCell { get; } = new AppearanceObject();
        public AppearanceObject AppearanceHeader { get; } = new AppearanceObject();
        public DevExpress.XtraEditors.ImageOptions ImageOptions { get; } = new DevExpress.XtraEditors.ImageOptions();
        public ColumnView View => view;
        /// <summary>
        /// Empty body, so the width never changes, unlike DevExpress, which sizes the column to its
        /// content.
        /// </summary>
        public void BestFit() { }
        public override string ToString() => GetCaption();
    }
    public class GridColumnCollection : List<GridColumn>
    {
        readonly ColumnView view;
        internal GridColumnCollection(ColumnView v) { view = v; }
        public new void Add(GridColumn c) { c.view = view; base.Add(c); view.Bind(); }
        public GridColumn AddField(string field) { var c = new GridColumn { FieldName = field, Name = "col" + field }; Add(c); c.Visible = true; return c; }
        public GridColumn AddVisible(string field, string caption = null) { var c = AddField(field); c.Caption = caption; return c; }
        public void AddRange(GridColumn[] cols) { foreach (var c in cols) { c.view = view; base.Add(c); } view.Bind(); }
        public GridColumn this[string fieldName] => this.FirstOrDefault(c => c.FieldName == fieldName) ?? this.FirstOrDefault(c => c.Name == fieldName);
        public GridColumn ColumnByFieldName(string f) => this.FirstOrDefault(c => c.FieldName == f);
        public GridColumn ColumnByName(string n) => this.FirstOrDefault(c => c.Name == n);
    }
    public class GridColumnSortInfo
    {
        public GridColumnSortInfo(GridColumn column, DevExpress.Data.ColumnSortOrder order) { Column = column; SortOrder = order; }
        public GridColumn Column { get; }
        public DevExpress.Data.ColumnSortOrder SortOrder { get; }
    }
    public class GridColumnSortInfoCollection : List<GridColumnSortInfo> { public void AddRange(GridColumnSortInfo[] a) => base.AddRange(a); }
}

namespace DevExpress.XtraGrid.Views.Base
{
    public abstract class BaseView : Component, ISupportInitialize
    {
        public GridControl GridControl { get; set; }
        public string Name { get; set; }
        public object Tag { get; set; }
        public void BeginInit() { }
        public virtual void EndInit() { }
        public virtual void BeginUpdate() { }
        public virtual void EndUpdate() { }
        public virtual void RefreshData() { }
        public void Invalidate() => GridControl?.Grid.Invalidate();
        public void LayoutChanged() => Invalidate();
        public virtual object GetViewInfo() => null;
    }

    public class CellValueChangedEventArgs : EventArgs
    {
        public CellValueChangedEventArgs(int rowHandle, GridColumn column, object value) { RowHandle = rowHandle; Column = column; Value = value; }
        public int RowHandle { get; }
        public GridColumn Column { get; }
        public object Value { get; }
    }
    public delegate void CellValueChangedEventHandler(object sender, CellValueChangedEventArgs e);
    public class CustomColumnDisplayTextEventArgs : EventArgs
    {
        public GridColumn Column { get; internal set; }
        public object Value { get; internal set; }
        public string DisplayText { get; set; }
        public int ListSourceRowIndex { get; internal set; }
        public int GroupRowHandle { get; internal set; }
        /// <summary>
        /// Always false, because this view never builds group rows.
        /// </summary>
        public bool IsForGroupRow => false;
    }
    public delegate void CustomColumnDisplayTextEventHandler(object sender, CustomColumnDisplayTextEventArgs e);
    public class CustomDrawEventArgs : EventArgs
    {
        public CustomDrawEventArgs(GraphicsCache cache, Rectangle bounds, AppearanceObject appearance) { Cache = cache; Bounds = bounds; Appearance = appearance; }
        public GraphicsCache Cache { get; }
        public Graphics Graphics => Cache.Graphics;
        public Rectangle Bounds { get; }
        public AppearanceObject Appearance { get; }
        public bool Handled { get; set; }
    }
    public class RowCellCustomDrawEventArgs : CustomDrawEventArgs
    {
        public RowCellCustomDrawEventArgs(GraphicsCache cache, Rectangle bounds, AppearanceObject appearance, int rowHandle, GridColumn column, object value, string displayText) : base(cache, bounds, appearance) { RowHandle = rowHandle; Column = column; CellValue = value; DisplayText = displayText; }
        public int RowHandle { get; }
        public GridColumn Column { get; }
        public object CellValue { get; }
        public string DisplayText { get; set; }
    }
    public delegate void RowCellCustomDrawEventHandler(object sender, RowCellCustomDrawEventArgs e);
    public class RowObjectCustomDrawEventArgs : CustomDrawEventArgs
    {
        public RowObjectCustomDrawEventArgs(GraphicsCache cache, Rectangle bounds, AppearanceObject appearance, int rowHandle, ObjectInfoArgs info) : base(cache, bounds, appearance) { RowHandle = rowHandle; Info = info; }
        public int RowHandle { get; }
        public ObjectInfoArgs Info { get; }
        public ObjectPainter Painter { get; } = new ObjectPainter();
    }
    public delegate void RowObjectCustomDrawEventHandler(object sender, RowObjectCustomDrawEventArgs e);
    public class FocusedRowChangedEventArgs : EventArgs
    {
        public FocusedRowChangedEventArgs(int prev, int focused) { PrevFocusedRowHandle = prev; FocusedRowHandle = focused; }
        public int PrevFocusedRowHandle { get; }
        public int FocusedRowHandle { get; }
    }
    public delegate void FocusedRowChangedEventHandler(object sender, FocusedRowChangedEventArgs e);

    public class ColumnView : BaseView
    {
        internal readonly Dictionary<(object, string), object> unbound = new Dictionary<(object, string), object>();
        IList shown; int updating; bool binding; string filter = "";
        public ColumnView() { Columns = new GridColumnCollection(this); }
        public GridColumnCollection Columns { get; }
        public event CellValueChangedEventHandler CellValueChanged, CellValueChanging;
        public event CustomColumnDisplayTextEventHandler CustomColumnDisplayText;
        public event FocusedRowChangedEventHandler FocusedRowChanged;
        public event EventHandler ShownEditor, HiddenEditor, SelectionChanged, ColumnFilterChanged, DataSourceChanged;
        public event KeyEventHandler KeyDown, KeyUp;
        public event KeyPressEventHandler KeyPress;
        public event MouseEventHandler MouseDown, MouseUp, MouseMove;
        public event EventHandler Click, DoubleClick;
        /// <summary>
        /// Filter keeps only rows matching every condition of the form [Field] = value, &lt;&gt; or
        /// !=, compared as case-insensitive invariant strings. Other DevExpress criteria syntax,
        /// such as Or, Like or comparisons, is not honoured.
        /// </summary>
        public string ActiveFilterString { get => filter; set { filter = value ?? ""; Bind(); } }
        public object DataSource => GridControl?.DataSource;
        DataGridView G => GridControl?.Grid;

        internal void Bind()
        {
            var g = G; if (g == null || binding || updating > 0) return;
            binding = true;
            try
            {
                g.DataSource = null; g.Columns.Clear();
                foreach (var c in Columns.Where(c => c.Visible).OrderBy(c => c.VisibleIndex)) g.Columns.Add(MakeColumn(c));
                foreach (var c in Columns) if (!c.Visible) c.dgvColumn = null;
                shown = null;
                var src = GridControl.DataSource;
                if (src != null)
                {
                    var list = ListBindingHelper.GetList(src, GridControl.DataMember) as IList;
                    if (string.IsNullOrWhiteSpace(filter) || list == null) g.DataSource = src is IList || src is IListSource ? src : list;
                    else { shown = Filter(list); g.DataSource = shown; }
                    if (!string.IsNullOrEmpty(GridControl.DataMember) && g.DataSource == src) g.DataMember = GridControl.DataMember;
                }
                ApplySelectionMode();
            }
            finally { binding = false; }
        }
        DataGridViewColumn MakeColumn(GridColumn c)
        {
            // Only a check-edit column gets a check box. Every other repository editor becomes a
            // plain text box column, although lookup display text still comes through DisplayText,
            // unlike DevExpress, which uses the assigned editor.
            DataGridViewColumn d = c.ColumnEdit is RepositoryItemCheckEdit ? new DataGridViewCheckBoxColumn() : (DataGridViewColumn)new DataGridViewTextBoxColumn();
            d.Name = c.Name ?? c.FieldName; d.HeaderText = c.GetCaption(); d.Width = Math.Max(c.Width, Math.Max(c.MinWidth, 5));
            if (c.MaxWidth > 0 && d.Width > c.MaxWidth) d.Width = c.MaxWidth;
            d.MinimumWidth = Math.Max(2, c.MinWidth); d.Tag = c; d.ReadOnly = !c.OptionsColumn.AllowEdit || c.OptionsColumn.ReadOnly;
            d.DataPropertyName = c.FieldName; d.ToolTipText = c.ToolTip;
            if (c.AppearanceCell.TextOptions.HAlignment == HorzAlignment.Far) d.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            c.dgvColumn = d;
            return d;
        }
        internal void ColumnChanged(GridColumn c)
        {
            if (G == null || binding) return;
            if (c.dgvColumn == null || !c.Visible || c.dgvColumn.DisplayIndex != Math.Min(c.VisibleIndex, G.Columns.Count - 1)) { if ((c.dgvColumn == null) == c.Visible || c.Visible) { ResyncColumns(); return; } }
            var d = c.dgvColumn; if (d == null) return; d.HeaderText = c.GetCaption(); d.Width = Math.Max(d.MinimumWidth, Math.Max(5, c.Width)); d.ReadOnly = !c.OptionsColumn.AllowEdit || c.OptionsColumn.ReadOnly;
        }
        void ResyncColumns()
        {
            var g = G; if (g == null || updating > 0) return;
            foreach (var c in Columns.Where(c => !c.Visible && c.dgvColumn != null).ToList()) { g.Columns.Remove(c.dgvColumn); c.dgvColumn = null; }
            foreach (var c in Columns.Where(c => c.Visible && c.dgvColumn == null)) g.Columns.Add(MakeColumn(c));
            int i = 0; foreach (var c in Columns.Where(c => c.Visible).OrderBy(c => c.VisibleIndex)) c.dgvColumn.DisplayIndex = i++;
        }
        protected virtual void ApplySelectionMode() { }

        IList Filter(IList list)
        {
            var conds = Regex.Matches(filter, @"\[(\w+)\]\s*(=|<>|!=)\s*('([^']*)'|[^\s\)]+)").Cast<Match>().ToList();
            var type = ListBindingHelper.GetListItemType(list);
            var res = (IList)Activator.CreateInstance(typeof(BindingList<>).MakeGenericType(type == typeof(object) && list.Count > 0 ? list[0].GetType() : type));
            foreach (var o in list)
            {
                var props = TypeDescriptor.GetProperties(o); bool ok = true;
                foreach (var m in conds)
                {
                    var v = props.Find(m.Groups[1].Value, true)?.GetValue(o);
                    var want = m.Groups[4].Success ? m.Groups[4].Value : m.Groups[3].Value;
                    bool eq = string.Equals(Convert.ToString(v, System.Globalization.CultureInfo.InvariantCulture), want, StringComparison.OrdinalIgnoreCase);
                    if (eq == (m.Groups[2].Value != "=")) { ok = false; break; }
                }
                if (ok) res.Add(o);
            }
            return res;
        }
        internal GridColumn ColOf(int dgvIndex) => dgvIndex >= 0 && G != null && dgvIndex < G.Columns.Count ? G.Columns[dgvIndex].Tag as GridColumn : null;
        internal int ListIndex(int rowHandle)
        {
            var row = GetRow(rowHandle); if (row == null) return -1;
            var list = GridControl?.DataSource == null ? null : ListBindingHelper.GetList(GridControl.DataSource, GridControl.DataMember) as IList;
            return list == null ? rowHandle : (shown == null ? rowHandle : list.IndexOf(row));
        }
        internal void RaiseCellValueChanged(int row, GridColumn c, object v) => CellValueChanged?.Invoke(this, new CellValueChangedEventArgs(row, c, v));
        internal void RaiseCellValueChanging(int row, GridColumn c, object v) => CellValueChanging?.Invoke(this, new CellValueChangedEventArgs(row, c, v));
        internal string DisplayText(int row, GridColumn c, object v)
        {
            string t = c.ColumnEdit is RepositoryItemLookUpEdit lu ? lu.GetDisplayText(v) : c.DisplayFormat.GetDisplayText(v);
            if (CustomColumnDisplayText == null) return t;
            var e = new CustomColumnDisplayTextEventArgs { Column = c, Value = v, DisplayText = t, ListSourceRowIndex = ListIndex(row) };
            CustomColumnDisplayText(this, e);
            return e.DisplayText;
        }
        internal void RaiseFocusedRowChanged(int prev, int cur) => FocusedRowChanged?.Invoke(this, new FocusedRowChangedEventArgs(prev, cur));
        internal void RaiseShownEditor() => ShownEditor?.Invoke(this, EventArgs.Empty);
        internal void RaiseHiddenEditor() => HiddenEditor?.Invoke(this, EventArgs.Empty);
        internal void RaiseSelectionChanged() => SelectionChanged?.Invoke(this, EventArgs.Empty);
        internal void RaiseKeyDown(KeyEventArgs e) => KeyDown?.Invoke(this, e);
        internal void RaiseMouse(int kind, MouseEventArgs e) { (kind == 0 ? MouseDown : kind == 1 ? MouseUp : MouseMove)?.Invoke(this, e); }
        internal void RaiseClick(bool dbl) => (dbl ? DoubleClick : Click)?.Invoke(this, EventArgs.Empty);

        public int DataRowCount => G?.Rows.Count ?? 0;
        public int RowCount => DataRowCount;
        public bool IsValidRowHandle(int h) => h >= 0 && h < DataRowCount;
        public object GetRow(int rowHandle) => IsValidRowHandle(rowHandle) ? G.Rows[rowHandle].DataBoundItem : null;
        public DataRow GetDataRow(int rowHandle) => (GetRow(rowHandle) as DataRowView)?.Row;
        public object GetFocusedRow() => GetRow(FocusedRowHandle);
        public DataRow GetFocusedDataRow() => GetDataRow(FocusedRowHandle);
        public int GetDataSourceRowIndex(int rowHandle) => ListIndex(rowHandle);
        /// <summary>
        /// Returns its argument unchanged. When a filter is active, this is not the matching grid
        /// row, unlike DevExpress, which maps data source indexes to row handles.
        /// </summary>
        public int GetRowHandle(int dataSourceIndex) => dataSourceIndex;
        public object GetRowCellValue(int rowHandle, GridColumn column) => column == null ? null : GetRowCellValue(rowHandle, column.FieldName);
        public object GetRowCellValue(int rowHandle, string fieldName)
        {
            var row = GetRow(rowHandle); if (row == null) return null;
            var p = TypeDescriptor.GetProperties(row).Find(fieldName, true);
            if (p != null) return p.GetValue(row);
            return unbound.TryGetValue((row, fieldName), out var v) ? v : null;
        }
        public string GetRowCellDisplayText(int rowHandle, GridColumn column) => DisplayText(rowHandle, column, GetRowCellValue(rowHandle, column));
        public object GetFocusedRowCellValue(GridColumn column) => GetRowCellValue(FocusedRowHandle, column);
        public object GetFocusedRowCellValue(string field) => GetRowCellValue(FocusedRowHandle, field);
        public void SetRowCellValue(int rowHandle, GridColumn column, object value) { if (column != null) SetValue(rowHandle, column.FieldName, column, value); }
        public void SetRowCellValue(int rowHandle, string fieldName, object value) => SetValue(rowHandle, fieldName, Columns.ColumnByFieldName(fieldName), value);
        public void SetFocusedRowCellValue(GridColumn column, object value) => SetRowCellValue(FocusedRowHandle, column, value);
        public void SetFocusedRowCellValue(string field, object value) => SetRowCellValue(FocusedRowHandle, field, value);
        void SetValue(int rowHandle, string field, GridColumn column, object value)
        {
            var row = GetRow(rowHandle); if (row == null) return;
            var p = TypeDescriptor.GetProperties(row).Find(field, true);
            if (p != null)
            {
                var t = Nullable.GetUnderlyingType(p.PropertyType) ?? p.PropertyType;
                object v = value == null || value is DBNull ? (p.PropertyType.IsValueType && Nullable.GetUnderlyingType(p.PropertyType) == null ? (row is DataRowView ? (object)DBNull.Value : Activator.CreateInstance(t)) : (row is DataRowView ? (object)DBNull.Value : null))
                    : t.IsInstanceOfType(value) ? value : t.IsEnum ? Enum.Parse(t, value.ToString()) : Convert.ChangeType(value, t);
                p.SetValue(row, v);
            }
            else unbound[(row, field)] = value;
            if (column?.dgvColumn != null && rowHandle < G.Rows.Count) G.InvalidateCell(column.dgvColumn.Index, rowHandle);
            if (column != null) RaiseCellValueChanged(rowHandle, column, value);
        }
        public int FocusedRowHandle
        {
            get => G?.CurrentCell?.RowIndex ?? (DataRowCount > 0 ? 0 : -2147483648);
            set { if (G == null || !IsValidRowHandle(value)) return; var col = G.CurrentCell?.ColumnIndex ?? FirstVisible(); if (col >= 0) G.CurrentCell = G.Rows[value].Cells[col]; }
        }
        int FirstVisible() { foreach (DataGridViewColumn c in G.Columns) if (c.Visible) return c.Index; return -1; }
        public GridColumn FocusedColumn
        {
            get => ColOf(G?.CurrentCell?.ColumnIndex ?? -1);
            set { if (G == null || value?.dgvColumn == null) return; var r = G.CurrentCell?.RowIndex ?? 0; if (IsValidRowHandle(r)) G.CurrentCell = G.Rows[r].Cells[value.dgvColumn.Index]; }
        }
        public Control ActiveEditor => G?.EditingControl;
        public bool IsEditing => G?.IsCurrentCellInEditMode ?? false;
        public bool PostEditor() { if (G == null) return false; G.CommitEdit(DataGridViewDataErrorContexts.Commit); return true; }
        public void CloseEditor() => G?.EndEdit();
        public void ShowEditor() => G?.BeginEdit(true);
        public void HideEditor() => G?.CancelEdit();
        public bool UpdateCurrentRow() { G?.EndEdit(); (GridControl?.DataSource as BindingSource)?.EndEdit(); return true; }
        public override void BeginUpdate() => updating++;
        public override void EndUpdate() { if (updating > 0 && --updating == 0) { G?.Invalidate(); } }
        public void BeginDataUpdate() => BeginUpdate();
        public void EndDataUpdate() { EndUpdate(); RefreshData(); }
        public override void RefreshData() { if (shown != null) Bind(); else { (GridControl?.DataSource as BindingSource)?.ResetBindings(false); G?.Refresh(); } }
        public void RefreshRow(int h) { if (IsValidRowHandle(h)) G.InvalidateRow(h); }
        public void PopulateColumns()
        {
            var src = GridControl?.DataSource; if (src == null) return;
            foreach (PropertyDescriptor p in ListBindingHelper.GetListItemProperties(src)) if (Columns.ColumnByFieldName(p.Name) == null) { var c = new GridColumn { FieldName = p.Name, Name = "col" + p.Name }; c.view = this; Columns.Add(c); c.Visible = true; }
        }
        public void MoveFirst() => FocusedRowHandle = 0;
        public void MoveLast() => FocusedRowHandle = DataRowCount - 1;
        public void MoveNext() => FocusedRowHandle = FocusedRowHandle + 1;
        public void MovePrev() => FocusedRowHandle = FocusedRowHandle - 1;
        public void ClearColumnsFilter() => ActiveFilterString = "";
        public void SaveLayoutToStream(Stream s)
        {
            var w = new StreamWriter(s);
            foreach (var c in Columns) w.WriteLine($"{c.Name}\t{c.VisibleIndex}\t{c.Width}");
            w.Flush();
        }
        public void RestoreLayoutFromStream(Stream s)
        {
            var r = new StreamReader(s); string line; updating++;
            while ((line = r.ReadLine()) != null) { var p = line.Split('\t'); var c = p.Length == 3 ? Columns.ColumnByName(p[0]) : null; if (c != null && int.TryParse(p[1], out var vi) && int.TryParse(p[2], out var w)) { c.VisibleIndex = vi; c.Width = w; } }
            updating--; Bind();
        }
        /// <summary>
        /// Writes the tab-separated text of SaveLayoutToStream rather than XML, unlike DevExpress.
        /// RestoreLayoutFromXml reads only that text format.
        /// </summary>
        public void SaveLayoutToXml(string path) { using (var f = File.Create(path)) SaveLayoutToStream(f); }
        public void RestoreLayoutFromXml(string path) { using (var f = File.OpenRead(path)) RestoreLayoutFromStream(f); }
        public void ExportToXlsx(string path)
        {
            using (var wb = new ClosedXML.Excel.XLWorkbook())
            {
                var ws = wb.Worksheets.Add("Sheet1");
                var cols = Columns.Where(c => c.Visible).OrderBy(c => c.VisibleIndex).ToList();
                for (int j = 0; j < cols.Count; j++) ws.Cell(1, j + 1).Value = cols[j].GetCaption();
                for (int i = 0; i < DataRowCount; i++) for (int j = 0; j < cols.Count; j++) { var v = GetRowCellValue(i, cols[j]); ws.Cell(i + 2, j + 1).Value = cols[j].DisplayFormat.FormatType == FormatType.None && !(v is DBNull) ? v : DisplayText(i, cols[j], v); }
                wb.SaveAs(path);
            }
        }
        /// <summary>
        /// Writes an xlsx workbook even when the path names an xls file, unlike DevExpress, which
        /// writes the older binary format.
        /// </summary>
        public void ExportToXls(string path) => ExportToXlsx(path);
        public void ExportToCsv(string path)
        {
            var cols = Columns.Where(c => c.Visible).OrderBy(c => c.VisibleIndex).ToList();
            var lines = new List<string> { string.Join(";", cols.Select(c => c.GetCaption())) };
            for (int i = 0; i < DataRowCount; i++) lines.Add(string.Join(";", cols.Select(c => GetRowCellDisplayText(i, c))));
            File.WriteAllLines(path, lines);
        }
    }
}

namespace DevExpress.XtraGrid.Views.Grid
{
    public enum GridMultiSelectMode { RowSelect, CellSelect, CheckBoxRowSelect }
    public enum NewItemRowPosition { None, Top, Bottom }
    public class GridOptionsSelection
    {
        internal Action Changed;
        bool multi; GridMultiSelectMode mode;
        public bool MultiSelect { get => multi; set { multi = value; Changed?.Invoke(); } }
        public GridMultiSelectMode MultiSelectMode { get => mode; set { mode = value; Changed?.Invoke(); } }
        public bool EnableAppearanceFocusedCell { get; set; } = true;
        public bool EnableAppearanceFocusedRow { get; set; } = true;
        public bool EnableAppearanceHideSelection { get; set; } = true;
    }
    /// <summary>
    /// Only ShowColumnHeaders and EnableAppearanceEvenRow are read (in ApplySelectionMode). Group
    /// panel, auto filter row, footer, preview, indicator, line and auto-width settings have no
    /// effect, unlike DevExpress.
    /// </summary>
    public class GridOptionsView
    {
        public bool EnableAppearanceEvenRow { get; set; }
        public bool EnableAppearanceOddRow { get; set; }
        public bool ShowAutoFilterRow { get; set; }
        public bool ShowGroupPanel { get; set; } = true;
        public bool ShowIndicator { get; set; } = true;
        public bool ShowFooter { get; set; }
        public bool ShowColumnHeaders { get; set; } = true;
        public bool ColumnAutoWidth { get; set; } = true;
        public bool RowAutoHeight { get; set; }
        public bool ShowPreview { get; set; }
        public bool ShowHorizontalLines { get; set; } = true;
        public bool ShowVerticalLines { get; set; } = true;
        public NewItemRowPosition NewItemRowPosition { get; set; }
    }
    public class GridOptionsBehavior
    {
        public bool Editable { get; set; } = true;
        public bool ReadOnly { get; set; }
        /// <summary>
        /// Both are ignored. The grid is built with AllowUserToAddRows and AllowUserToDeleteRows
        /// false, so users never get a new-item row or delete key, whatever is set here or in
        /// NewItemRowPosition.
        /// </summary>
        public bool AllowAddRows { get; set; }
        public bool AllowDeleteRows { get; set; }
    }
    public class GridOptionsCustomization
    {
        public bool AllowColumnMoving { get; set; } = true;
        public bool AllowFilter { get; set; } = true;
        public bool AllowGroup { get; set; } = true;
        public bool AllowSort { get; set; } = true;
        public bool AllowColumnResizing { get; set; } = true;
    }
    public class GridViewAppearances
    {
        public AppearanceObject EvenRow { get; } = new AppearanceObject();
        public AppearanceObject OddRow { get; } = new AppearanceObject();
        public AppearanceObject Row { get; } = new AppearanceObject();
        public AppearanceObject FocusedRow { get; } = new AppearanceObject();
        public AppearanceObject FocusedCell { get; } = new AppearanceObject();
        public AppearanceObject SelectedRow { get; } = new AppearanceObject();
        public AppearanceObject HeaderPanel { get; } = new AppearanceObject();
        public AppearanceObject GroupRow { get; } = new AppearanceObject();
        public AppearanceObject Preview { get; } = new AppearanceObject();
    }
    public class RowCellStyleEventArgs : EventArgs
    {
        public RowCellStyleEventArgs(int rowHandle, GridColumn column, object value, AppearanceObject appearance) { RowHandle = rowHandle; Column = column; CellValue = value; Appearance = appearance; }
        public int RowHandle { get; }
        public GridColumn Column { get; }
        public object CellValue { get; }
        public AppearanceObject Appearance { get; }
    }
    public delegate void RowCellStyleEventHandler(object sender, RowCellStyleEventArgs e);
    public class RowStyleEventArgs : EventArgs
    {
        public RowStyleEventArgs(int rowHandle, AppearanceObject appearance) { RowHandle = rowHandle; Appearance = appearance; }
        public int RowHandle { get; }
        public AppearanceObject Appearance { get; }
        public bool HighPriority { get; set; }
    }
    public delegate void RowStyleEventHandler(object sender, RowStyleEventArgs e);
    public class CustomRowCellEditEventArgs : EventArgs
    {
        public CustomRowCellEditEventArgs(int rowHandle, GridColumn column, RepositoryItem item) { RowHandle = rowHandle; Column = column; RepositoryItem = item; }
        public int RowHandle { get; }
        public GridColumn Column { get; }
        public RepositoryItem RepositoryItem { get; set; }
    }
    public delegate void CustomRowCellEditEventHandler(object sender, CustomRowCellEditEventArgs e);
    public class RowClickEventArgs : MouseEventArgs
    {
        public RowClickEventArgs(MouseEventArgs e, int rowHandle) : base(e.Button, e.Clicks, e.X, e.Y, e.Delta) { RowHandle = rowHandle; }
        public int RowHandle { get; }
        public bool Handled { get; set; }
    }
    public delegate void RowClickEventHandler(object sender, RowClickEventArgs e);
    public class RowCellClickEventArgs : RowClickEventArgs
    {
        public RowCellClickEventArgs(MouseEventArgs e, int rowHandle, GridColumn column) : base(e, rowHandle) { Column = column; }
        public GridColumn Column { get; }
    }
    public delegate void RowCellClickEventHandler(object sender, RowCellClickEventArgs e);

    public class GridCell
    {
        public GridCell(int rowHandle, GridColumn column) { RowHandle = rowHandle; Column = column; }
        public int RowHandle { get; }
        public GridColumn Column { get; }
    }

    public class GridView : ColumnView
    {
        GridControl hooked; int lastFocused = -2147483648;
        public GridView() { OptionsSelection.Changed = ApplySelectionMode; }
        public GridView(GridControl grid) : this() { GridControl = grid; }
        public GridOptionsSelection OptionsSelection { get; } = new GridOptionsSelection();
        public GridOptionsView OptionsView { get; } = new GridOptionsView();
        public GridOptionsBehavior OptionsBehavior { get; } = new GridOptionsBehavior();
        public GridOptionsCustomization OptionsCustomization { get; } = new GridOptionsCustomization();
        public GridViewAppearances Appearance { get; } = new GridViewAppearances();
        /// <summary>
        /// Entries are stored but never used to order rows, unlike DevExpress.
        /// </summary>
        public GridColumnSortInfoCollection SortInfo { get; } = new GridColumnSortInfoCollection();
        public int GroupCount { get; set; }
        /// <summary>
        /// Never read, so rows keep the DataGridView default height.
        /// </summary>
        public int RowHeight { get; set; } = -1;
        public string GroupPanelText { get; set; }
        public event RowCellStyleEventHandler RowCellStyle;
        public event RowStyleEventHandler RowStyle;
        public event RowCellCustomDrawEventHandler CustomDrawCell;
        public event RowObjectCustomDrawEventHandler CustomDrawRowPreview;
        public event CustomRowCellEditEventHandler CustomRowCellEdit;
        public event RowClickEventHandler RowClick;
        public event RowCellClickEventHandler RowCellClick;
        public event EventHandler ShowingEditor;

        protected override void ApplySelectionMode()
        {
            var g = GridControl?.Grid; if (g == null) return;
            Hook();
            g.MultiSelect = OptionsSelection.MultiSelect;
            g.SelectionMode = OptionsSelection.MultiSelect && OptionsSelection.MultiSelectMode == GridMultiSelectMode.CellSelect ? DataGridViewSelectionMode.CellSelect : DataGridViewSelectionMode.FullRowSelect;
            g.ReadOnly = !OptionsBehavior.Editable || OptionsBehavior.ReadOnly;
            if (OptionsView.EnableAppearanceEvenRow && !Appearance.EvenRow.BackColor.IsEmpty) g.AlternatingRowsDefaultCellStyle.BackColor = Appearance.EvenRow.BackColor;
            g.ColumnHeadersVisible = OptionsView.ShowColumnHeaders;
        }
        void Hook()
        {
            var gc = GridControl; if (gc == null || hooked == gc) return;
            hooked = gc; var g = gc.Grid;
            g.CellFormatting += (s, e) =>
            {
                var c = ColOf(e.ColumnIndex); if (c == null || e.RowIndex < 0) return;
                var v = e.DesiredType == typeof(bool) || c.dgvColumn is DataGridViewCheckBoxColumn ? e.Value : GetRowCellValue(e.RowIndex, c);
                if (!(c.dgvColumn is DataGridViewCheckBoxColumn)) { e.Value = DisplayText(e.RowIndex, c, v); e.FormattingApplied = true; }
                var ap = new AppearanceObject();
                // Raised once for every formatted cell, each time with a fresh empty appearance,
                // unlike DevExpress, which raises RowStyle per row. Only the fore colour, back
                // colour and font a handler sets are copied to the cell.
                RowStyle?.Invoke(this, new RowStyleEventArgs(e.RowIndex, ap));
                RowCellStyle?.Invoke(this, new RowCellStyleEventArgs(e.RowIndex, c, v, ap));
                if (!ap.ForeColor.IsEmpty) e.CellStyle.ForeColor = ap.ForeColor;
                if (!ap.BackColor.IsEmpty) e.CellStyle.BackColor = ap.BackColor;
                if (ap.Font != null) e.CellStyle.Font = ap.Font;
            };
            g.CellValueNeeded += (s, e) => { var c = ColOf(e.ColumnIndex); if (c != null) e.Value = GetRowCellValue(e.RowIndex, c); };
            g.CellPainting += (s, e) =>
            {
                if (CustomDrawCell == null || e.RowIndex < 0) return;
                var c = ColOf(e.ColumnIndex); if (c == null) return;
                var ap = new AppearanceObject();
                var a = new RowCellCustomDrawEventArgs(new GraphicsCache(e.Graphics), e.CellBounds, ap, e.RowIndex, c, GetRowCellValue(e.RowIndex, c), e.FormattedValue?.ToString());
                CustomDrawCell(this, a);
                if (a.Handled) { e.Handled = true; return; }
                if (!ap.BackColor.IsEmpty && !g.Rows[e.RowIndex].Cells[e.ColumnIndex].Selected) e.CellStyle.BackColor = ap.BackColor;
                if (!ap.ForeColor.IsEmpty) e.CellStyle.ForeColor = ap.ForeColor;
            };
            g.CellValueChanged += (s, e) => { var c = ColOf(e.ColumnIndex); if (c != null && e.RowIndex >= 0) RaiseCellValueChanged(e.RowIndex, c, GetRowCellValue(e.RowIndex, c)); };
            g.CurrentCellDirtyStateChanged += (s, e) => { if (g.CurrentCell is DataGridViewCheckBoxCell && g.IsCurrentCellDirty) g.CommitEdit(DataGridViewDataErrorContexts.Commit); };
            g.CellBeginEdit += (s, e) =>
            {
                var c = ColOf(e.ColumnIndex); if (c == null) return;
                if (!c.OptionsColumn.AllowEdit || c.OptionsColumn.ReadOnly) { e.Cancel = true; return; }
                var ce = new CancelEventArgs(); ShowingEditor?.Invoke(this, ce); if (ce.Cancel) { e.Cancel = true; return; }
                // A RepositoryItem that a handler assigns is discarded, so the cell editor does
                // not change, unlike DevExpress.
                if (CustomRowCellEdit != null) CustomRowCellEdit(this, new CustomRowCellEditEventArgs(e.RowIndex, c, c.ColumnEdit));
            };
            g.EditingControlShowing += (s, e) => RaiseShownEditor();
            g.CellEndEdit += (s, e) => RaiseHiddenEditor();
            g.CurrentCellChanged += (s, e) => { var cur = FocusedRowHandle; if (cur != lastFocused) { var p = lastFocused; lastFocused = cur; RaiseFocusedRowChanged(p, cur); } };
            g.SelectionChanged += (s, e) => RaiseSelectionChanged();
            g.KeyDown += (s, e) => RaiseKeyDown(e);
            g.MouseDown += (s, e) => RaiseMouse(0, new DXMouseEventArgs(e));
            g.MouseUp += (s, e) => RaiseMouse(1, new DXMouseEventArgs(e));
            g.Click += (s, e) => RaiseClick(false);
            g.DoubleClick += (s, e) => RaiseClick(true);
            g.CellMouseClick += (s, e) =>
            {
                if (e.RowIndex < 0) return;
                var me = new MouseEventArgs(e.Button, e.Clicks, e.X, e.Y, e.Delta);
                RowClick?.Invoke(this, new RowClickEventArgs(me, e.RowIndex));
                RowCellClick?.Invoke(this, new RowCellClickEventArgs(me, e.RowIndex, ColOf(e.ColumnIndex)));
            };
        }
        public GridHitInfo CalcHitInfo(Point pt)
        {
            var h = new GridHitInfo();
            var g = GridControl?.Grid; if (g == null) return h;
            var t = g.HitTest(pt.X, pt.Y);
            h.RowHandle = t.RowIndex >= 0 ? t.RowIndex : -2147483648;
            h.Column = ColOf(t.ColumnIndex);
            h.InRowCell = t.Type == DataGridViewHitTestType.Cell;
            h.InColumn = t.Type == DataGridViewHitTestType.ColumnHeader;
            h.InRow = t.RowIndex >= 0;
            h.HitPoint = pt;
            return h;
        }
        public GridHitInfo CalcHitInfo(int x, int y) => CalcHitInfo(new Point(x, y));
        public GridCell[] GetSelectedCells()
        {
            var g = GridControl?.Grid; if (g == null) return new GridCell[0];
            return g.SelectedCells.Cast<DataGridViewCell>().Where(c => c.RowIndex >= 0).OrderBy(c => c.RowIndex).ThenBy(c => c.ColumnIndex).Select(c => new GridCell(c.RowIndex, ColOf(c.ColumnIndex))).Where(c => c.Column != null).ToArray();
        }
        public GridCell[] GetSelectedCells(int rowHandle) => GetSelectedCells().Where(c => c.RowHandle == rowHandle).ToArray();
        public int[] GetSelectedRows()
        {
            var g = GridControl?.Grid; if (g == null) return new int[0];
            var rows = g.SelectionMode == DataGridViewSelectionMode.FullRowSelect ? g.SelectedRows.Cast<DataGridViewRow>().Select(r => r.Index) : g.SelectedCells.Cast<DataGridViewCell>().Select(c => c.RowIndex);
            var a = rows.Where(r => r >= 0).Distinct().OrderBy(r => r).ToArray();
            return a.Length == 0 && IsValidRowHandle(FocusedRowHandle) ? new[] { FocusedRowHandle } : a;
        }
        public int SelectedRowsCount => GetSelectedRows().Length;
        public bool IsCellSelected(int rowHandle, GridColumn column) { var g = GridControl?.Grid; return g != null && column?.dgvColumn != null && IsValidRowHandle(rowHandle) && g.Rows[rowHandle].Cells[column.dgvColumn.Index].Selected; }
        public bool IsRowSelected(int rowHandle) => GetSelectedRows().Contains(rowHandle);
        public void ClearSelection() => GridControl?.Grid.ClearSelection();
        public void SelectAll() => GridControl?.Grid.SelectAll();
        public void SelectRow(int rowHandle) => SelectRows(rowHandle, rowHandle);
        public void UnselectRow(int rowHandle) { if (IsValidRowHandle(rowHandle)) GridControl.Grid.Rows[rowHandle].Selected = false; }
        public void SelectRows(int start, int end)
        {
            var g = GridControl?.Grid; if (g == null) return;
            for (int r = Math.Min(start, end); r <= Math.Max(start, end); r++) if (IsValidRowHandle(r)) { if (g.SelectionMode == DataGridViewSelectionMode.FullRowSelect) g.Rows[r].Selected = true; else foreach (DataGridViewCell c in g.Rows[r].Cells) c.Selected = true; }
        }
        public void SelectCell(int rowHandle, GridColumn column) { if (IsValidRowHandle(rowHandle) && column?.dgvColumn != null) GridControl.Grid.Rows[rowHandle].Cells[column.dgvColumn.Index].Selected = true; }
        public void ShowEditorByMouse() => ShowEditor();
        /// <summary>
        /// Both are empty, because no group rows exist to expand or collapse.
        /// </summary>
        public void ExpandAllGroups() { }
        public void CollapseAllGroups() { }
        public void BestFitColumns() => GridControl?.Grid.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.DisplayedCells);
        public void DeleteRow(int rowHandle) { var r = GetRow(rowHandle); var l = GridControl?.DataSource == null ? null : ListBindingHelper.GetList(GridControl.DataSource, GridControl.DataMember) as IList; if (r is DataRowView v) v.Delete(); else if (r != null) l?.Remove(r); }
        public void DeleteSelectedRows() { foreach (var r in GetSelectedRows().OrderByDescending(x => x)) DeleteRow(r); }
        public void AddNewRow() { var l = GridControl?.DataSource == null ? null : ListBindingHelper.GetList(GridControl.DataSource, GridControl.DataMember); if (l is IBindingList b && b.AllowNew) b.AddNew(); }
        /// <summary>
        /// Empty body, unlike DevExpress, which moves focus to the row that failed validation.
        /// </summary>
        public void FocusInvalidRow() { }
        public override object GetViewInfo() => new GridViewInfo(this);
    }
}

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
    public enum GridHitTest { None, Row, RowCell, Column, ColumnButton, EmptyRow }
    public class GridHitInfo
    {
        public int RowHandle { get; set; } = -2147483648;
        public GridColumn Column { get; set; }
        public bool InRowCell { get; set; }
        public bool InRow { get; set; }
        public bool InColumn { get; set; }
        public bool InColumnPanel => InColumn;
        /// <summary>
        /// Fixed at false, because this grid has no group rows or filter panel.
        /// </summary>
        public bool InGroupRow => false;
        public bool InFilterPanel => false;
        public Point HitPoint { get; set; }
        /// <summary>
        /// Always true, even for a point outside every row and header.
        /// </summary>
        public bool IsValid => true;
        public GridHitTest HitTest => InRowCell ? GridHitTest.RowCell : InColumn ? GridHitTest.Column : InRow ? GridHitTest.Row : GridHitTest.None;
    }
    public class GridViewInfo
    {
        public GridViewInfo(GridView view) { View = view; }
        public GridView View { get; }
    }
}

namespace DevExpress.XtraGrid.Views.BandedGrid
{
    public class GridBand : Component
    {
        public string Caption { get; set; }
        public string Name { get; set; }
        public int Width { get; set; }
        public int VisibleIndex { get; set; }
        public bool Visible { get; set; } = true;
        public AppearanceObject AppearanceHeader { get; } = new AppearanceObject();
        public List<BandedGridColumn> Columns { get; } = new List<BandedGridColumn>();
        public List<GridBand> Children { get; } = new List<GridBand>();
        public OptionsBand OptionsBand { get; } = new OptionsBand();
    }
    public class OptionsBand { public bool AllowMove { get; set; } = true; public bool AllowSize { get; set; } = true; public bool ShowCaption { get; set; } = true; public bool FixedWidth { get; set; } }
    public class BandedGridColumn : GridColumn
    {
        public int RowIndex { get; set; }
        public int ColVIndex { get; set; }
        public bool AutoFillDown { get; set; }
        public GridBand OwnerBand { get; set; }
    }
    public class BandedGridView : GridView
    {
        public List<GridBand> Bands { get; } = new List<GridBand>();
    }
    public class AdvBandedGridView : BandedGridView
    {
        public override object GetViewInfo() => new ViewInfo.AdvBandedGridViewInfo(this);
    }
}

namespace DevExpress.XtraGrid.Views.BandedGrid.ViewInfo
{
    public class AdvBandedGridViewInfo : DevExpress.XtraGrid.Views.Grid.ViewInfo.GridViewInfo
    {
        public AdvBandedGridViewInfo(AdvBandedGridView view) : base(view) { }
        /// <summary>
        /// Always 0, and ShowPreview is never read, so no row preview area exists, unlike
        /// DevExpress.
        /// </summary>
        public int CalcRowPreviewHeight(int rowHandle) => 0;
    }
}
