// Stand-in for DevExpress (not served): XtraEditors editors over the matching WinForms controls, with Properties and EditValue.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors.Controls
{
    public enum BorderStyles { Default, NoBorder, Simple, Flat, HotFlat, UltraFlat, Style3D, Office2003 }
    public enum ButtonPredefines { Glyph, Close, Combo, Ellipsis, Delete, OK, Plus, Minus, Search, Clear, DropDown }
    public enum ProgressViewStyle { Solid, Broken }
    public enum TextEditStyles { Standard, DisableTextEditor, HideTextEditor }
    public class EditorButton
    {
        public EditorButton() { }
        public EditorButton(ButtonPredefines kind) { Kind = kind; }
        public ButtonPredefines Kind { get; set; }
        public string Caption { get; set; }
        public object Tag { get; set; }
        public bool Visible { get; set; } = true;
        public bool Enabled { get; set; } = true;
    }
    public class EditorButtonCollection : List<EditorButton> { }
    public class ChangingEventArgs : CancelEventArgs
    {
        public ChangingEventArgs(object oldValue, object newValue) { OldValue = oldValue; NewValue = newValue; }
        public object OldValue { get; }
        public object NewValue { get; set; }
    }
    public delegate void ChangingEventHandler(object sender, ChangingEventArgs e);
    public class ButtonPressedEventArgs : EventArgs
    {
        public ButtonPressedEventArgs(EditorButton button) { Button = button; }
        public EditorButton Button { get; }
    }
    public delegate void ButtonPressedEventHandler(object sender, ButtonPressedEventArgs e);
    public class CloseUpEventArgs : EventArgs
    {
        public CloseUpEventArgs(object value) { Value = value; }
        public object Value { get; set; }
        public bool AcceptValue { get; set; } = true;
    }
    public delegate void CloseUpEventHandler(object sender, CloseUpEventArgs e);
    public class ItemCheckEventArgs : EventArgs
    {
        public ItemCheckEventArgs(int index, CheckState state) { Index = index; State = state; }
        public int Index { get; }
        public CheckState State { get; }
    }
    public delegate void ItemCheckEventHandler(object sender, ItemCheckEventArgs e);
    public class CheckedListBoxItem
    {
        internal Action Changed;
        CheckState state;
        public CheckedListBoxItem() { }
        public CheckedListBoxItem(object value, string description = null, CheckState state = CheckState.Unchecked) { Value = value; Description = description; this.state = state; }
        public object Value { get; set; }
        public string Description { get; set; }
        public bool Enabled { get; set; } = true;
        public CheckState CheckState { get => state; set { state = value; Changed?.Invoke(); } }
        public override string ToString() => Description ?? Value?.ToString() ?? "";
    }
    public class CheckedListBoxItemCollection : List<CheckedListBoxItem>
    {
        public void Add(object value, bool isChecked) => Add(new CheckedListBoxItem(value, null, isChecked ? CheckState.Checked : CheckState.Unchecked));
    }
    public class LookUpColumnInfo
    {
        public LookUpColumnInfo() { }
        public LookUpColumnInfo(string fieldName, string caption = null) { FieldName = fieldName; Caption = caption; }
        public string FieldName { get; set; }
        public string Caption { get; set; }
        public bool Visible { get; set; } = true;
    }
    public class LookUpColumnInfoCollection : List<LookUpColumnInfo> { }
    public class ComboBoxItemCollection : List<object> { }
}

namespace DevExpress.XtraEditors.Mask
{
    public enum MaskType { None, DateTime, DateTimeAdvancingCaret, Numeric, RegEx, Regular, Simple, Custom, TimeSpan }
    public class MaskProperties
    {
        public string EditMask { get; set; } = "";
        public MaskType MaskType { get; set; }
        public bool UseMaskAsDisplayFormat { get; set; }
    }
    public class MaskSettings
    {
        readonly Dictionary<string, object> values = new Dictionary<string, object>();
        public void Set(string name, object value) => values[name] = value;
        public object Get(string name) => values.TryGetValue(name, out var v) ? v : null;
        public void Configure<T>(Action<T> configure) where T : new() { var s = new T(); configure(s); Settings = s; }
        public object Settings { get; private set; }
    }
}

namespace DevExpress.Data.Mask.Internal
{
    public class MaskSettings<T>
    {
        public class Numeric { public string MaskExpression { get; set; } }
        public class DateTime { public string MaskExpression { get; set; } }
    }
}

namespace DevExpress.XtraEditors.Repository
{
    public enum TimeEditStyle { SpinButtons, TouchUI }
    public enum CalendarView { Default, Classic, Vista, TouchUI, ModernCompact }
    public enum CalendarSelectionMode { Single, Multiple }
    public class RepositoryItem : Component, ISupportInitialize
    {
        internal Control Owner;
        public event EventHandler EditValueChanged;
        public event ChangingEventHandler EditValueChanging;
        public event EventHandler Click;
        public string Name { get; set; }
        public bool AutoHeight { get; set; } = true;
        /// <summary>
        /// ReadOnly is stored here but never passed to the owner TextBox, so the editor stays
        /// editable. In DevExpress, Properties.ReadOnly makes the editor read-only.
        /// </summary>
        public bool ReadOnly { get; set; }
        public object Tag { get; set; }
        /// <summary>
        /// NullText is never shown in this stub, where a null or DBNull EditValue leaves the box
        /// empty. DevExpress displays this text instead.
        /// </summary>
        public string NullText { get; set; } = "";
        public BorderStyles BorderStyle { get; set; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public AppearanceObject AppearanceDisabled { get; } = new AppearanceObject();
        public FormatInfo DisplayFormat { get; } = new FormatInfo();
        public FormatInfo EditFormat { get; } = new FormatInfo();
        /// <summary>
        /// BeginInit, EndInit, BeginUpdate and EndUpdate do nothing in this stub. In DevExpress
        /// they hold back change notifications until the matching end call.
        /// </summary>
        public void BeginInit() { }
        public void EndInit() { }
        public virtual void BeginUpdate() { }
        public virtual void EndUpdate() { }
        internal void OnEditValueChanged(object sender) => EditValueChanged?.Invoke(sender, EventArgs.Empty);
        internal bool OnEditValueChanging(object sender, object oldV, object newV) { var e = new ChangingEventArgs(oldV, newV); EditValueChanging?.Invoke(sender, e); return !e.Cancel; }
        internal void OnClick(object sender) => Click?.Invoke(sender, EventArgs.Empty);
    }
    public class RepositoryItemTextEdit : RepositoryItem
    {
        int maxLength; CharacterCasing casing;
        public int MaxLength { get => maxLength; set { maxLength = value; if (Owner is TextBox t) t.MaxLength = value == 0 ? 32767 : value; } }
        public CharacterCasing CharacterCasing { get => casing; set { casing = value; if (Owner is TextBox t) t.CharacterCasing = value; } }
        /// <summary>
        /// Only TimeEdit reads these masks, and only as its display format. Text editors ignore
        /// them, so typing is not restricted or formatted by a mask as it is in DevExpress.
        /// </summary>
        public Mask.MaskSettings MaskSettings { get; } = new Mask.MaskSettings();
        public Mask.MaskProperties Mask { get; } = new Mask.MaskProperties();
        public bool UseMaskAsDisplayFormat { get; set; }
        /// <summary>
        /// PasswordChar and UseSystemPasswordChar are not copied to the TextBox in this stub, so
        /// typed characters stay visible. In DevExpress they hide the text.
        /// </summary>
        public bool UseSystemPasswordChar { get; set; }
        public char PasswordChar { get; set; }
    }
    public class RepositoryItemMemoEdit : RepositoryItemTextEdit
    {
        public ScrollBars ScrollBars { get; set; } = ScrollBars.Vertical;
        public bool WordWrap { get; set; } = true;
        public bool AcceptsTab { get; set; }
    }
    public class RepositoryItemButtonEdit : RepositoryItemTextEdit
    {
        public event ButtonPressedEventHandler ButtonPressed, ButtonClick;
        /// <summary>
        /// Buttons are never drawn in this stub, so ButtonEdit shows no buttons and its button
        /// events fire only through PerformClick. DevExpress draws the buttons and raises the
        /// events when they are clicked.
        /// </summary>
        public EditorButtonCollection Buttons { get; } = new EditorButtonCollection();
        public TextEditStyles TextEditStyle { get; set; }
        internal void OnButton(object sender, EditorButton b) { var e = new ButtonPressedEventArgs(b); ButtonPressed?.Invoke(sender, e); ButtonClick?.Invoke(sender, e); }
    }
    public class RepositoryItemPopupBase : RepositoryItemButtonEdit
    {
        public event EventHandler Popup;
        public event CloseUpEventHandler CloseUp;
        public int DropDownRows { get; set; } = 7;
        internal void OnPopup(object s) => Popup?.Invoke(s, EventArgs.Empty);
        internal void OnCloseUp(object s, CloseUpEventArgs e) => CloseUp?.Invoke(s, e);
    }
    public class RepositoryItemTimeEdit : RepositoryItemButtonEdit
    {
        public TimeEditStyle TimeEditStyle { get; set; }
    }
    public class RepositoryItemDateEdit : RepositoryItemPopupBase
    {
        public RepositoryItemTimeEdit CalendarTimeProperties { get; } = new RepositoryItemTimeEdit();
        public CalendarView CalendarView { get; set; }
        /// <summary>
        /// MinValue and MaxValue are not applied to the picker here, so they do not limit the dates
        /// the user can choose, as they do in DevExpress.
        /// </summary>
        public DateTime MinValue { get; set; }
        public DateTime MaxValue { get; set; }
    }
    public class RepositoryItemCheckEdit : RepositoryItem
    {
        public string Caption { get; set; }
        public object DisplayValueChecked { get; set; }
        public object DisplayValueUnchecked { get; set; }
        public object DisplayValueGrayed { get; set; }
        public object ValueChecked { get; set; } = true;
        public object ValueUnchecked { get; set; } = false;
        public object ValueGrayed { get; set; }
    }
    public class RepositoryItemComboBox : RepositoryItemPopupBase
    {
        public ComboBoxItemCollection Items { get; } = new ComboBoxItemCollection();
    }
    public class RepositoryItemLookUpEdit : RepositoryItemPopupBase
    {
        public LookUpColumnInfoCollection Columns { get; } = new LookUpColumnInfoCollection();
        public object DataSource { get; set; }
        public string DisplayMember { get; set; }
        public string ValueMember { get; set; }
        public bool ShowHeader { get; set; } = true;
        /// <summary>
        /// LookUpEdit does not call this method itself in this stub. Its text comes from
        /// DisplayFormat, so the box shows the raw EditValue rather than the DisplayMember text
        /// that DevExpress shows.
        /// </summary>
        public string GetDisplayText(object value)
        {
            if (DataSource is IEnumerable list && !string.IsNullOrEmpty(ValueMember))
                foreach (var o in list) { var p = TypeDescriptor.GetProperties(o); if (Equals(p[ValueMember]?.GetValue(o)?.ToString(), value?.ToString())) return p[DisplayMember ?? ValueMember]?.GetValue(o)?.ToString(); }
            return value?.ToString() ?? "";
        }
    }
    public class RepositoryItemCheckedComboBoxEdit : RepositoryItemPopupBase
    {
        object dataSource;
        public CheckedListBoxItemCollection Items { get; } = new CheckedListBoxItemCollection();
        public object DataSource { get => dataSource; set { dataSource = value; RefreshDataSource(); } }
        public string DisplayMember { get; set; }
        public string ValueMember { get; set; }
        public char SeparatorChar { get; set; } = ',';
        public bool SelectAllItemVisible { get; set; } = true;
        public void RefreshDataSource()
        {
            if (!(dataSource is IEnumerable list)) return;
            var old = Items.Where(i => i.CheckState == CheckState.Checked).Select(i => i.Value?.ToString()).ToList();
            Items.Clear();
            foreach (var o in list)
            {
                var p = TypeDescriptor.GetProperties(o);
                var v = string.IsNullOrEmpty(ValueMember) ? o : p[ValueMember]?.GetValue(o);
                var d = string.IsNullOrEmpty(DisplayMember) ? v?.ToString() : p[DisplayMember]?.GetValue(o)?.ToString();
                Items.Add(new CheckedListBoxItem(v, d, old.Contains(v?.ToString()) ? CheckState.Checked : CheckState.Unchecked));
            }
        }
        public object GetCheckedItems() => string.Join(SeparatorChar + " ", Items.Where(i => i.CheckState == CheckState.Checked).Select(i => i.Value?.ToString()));
    }
    public class RepositoryItemProgressBar : RepositoryItem
    {
        internal ProgressBar Bar;
        int max = 100, min, step = 10;
        public int Maximum { get => max; set { max = value; if (Bar != null) Bar.Maximum = value; } }
        public int Minimum { get => min; set { min = value; if (Bar != null) Bar.Minimum = value; } }
        public int Step { get => step; set { step = value; if (Bar != null) Bar.Step = value; } }
        public Color StartColor { get; set; }
        public Color EndColor { get; set; }
        public ProgressViewStyle ProgressViewStyle { get; set; }
        public bool ShowTitle { get; set; }
        public bool PercentView { get; set; } = true;
    }
    public class RepositoryItemPictureEdit : RepositoryItem
    {
        public PictureBoxSizeMode SizeMode { get; set; }
        public bool ShowMenu { get; set; }
    }
    public class RepositoryItemCollection : List<RepositoryItem> { }
}

namespace DevExpress.XtraEditors
{
    public interface IEditValue { object EditValue { get; set; } }

    public class TextEdit : TextBox, ISupportInitialize, IEditValue
    {
        protected object editValue;
        bool setting;
        public TextEdit() { Properties = CreateProperties(); Properties.Owner = this; }
        internal virtual RepositoryItemTextEdit CreateProperties() => new RepositoryItemTextEdit();
        public RepositoryItemTextEdit Properties { get; }
        public event EventHandler EditValueChanged;
        public event ChangingEventHandler EditValueChanging;
        public bool EnterMoveNextControl { get; set; }
        /// <summary>
        /// ToolTip and BorderStyle are stored but have no effect in this stub. DevExpress shows the
        /// tooltip and draws the chosen border style.
        /// </summary>
        public string ToolTip { get; set; }
        public BorderStyles BorderStyle { get; set; }
        public AppearanceObject Appearance => Properties.Appearance;
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
        public virtual object EditValue
        {
            get => editValue;
            set
            {
                if (Equals(editValue, value)) return;
                if (!RaiseChanging(editValue, value)) return;
                editValue = value;
                setting = true; Text = value == null || value is DBNull ? "" : Properties.DisplayFormat.GetDisplayText(value); setting = false;
                RaiseEditValueChanged();
            }
        }
        public virtual bool IsModified { get; set; }
        protected bool RaiseChanging(object oldV, object newV)
        {
            var e = new ChangingEventArgs(oldV, newV);
            EditValueChanging?.Invoke(this, e);
            return !e.Cancel && Properties.OnEditValueChanging(this, oldV, newV);
        }
        protected void RaiseEditValueChanged() { IsModified = true; EditValueChanged?.Invoke(this, EventArgs.Empty); Properties.OnEditValueChanged(this); }
        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            if (setting) return;
            if (!RaiseChanging(editValue, Text)) { setting = true; Text = editValue?.ToString() ?? ""; setting = false; return; }
            editValue = Text; RaiseEditValueChanged();
        }
        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (EnterMoveNextControl && e.KeyCode == Keys.Enter && !Multiline) { Parent?.SelectNextControl(this, true, true, true, true); e.Handled = true; }
        }
        protected override void OnEnabledChanged(EventArgs e) { base.OnEnabledChanged(e); ApplyAppearance(); }
        /// <summary>
        /// Appearance is applied only on handle creation, on an Enabled change and at EndInit.
        /// Later changes to Properties.Appearance do not show until one of those occurs, whereas
        /// DevExpress repaints at once.
        /// </summary>
        protected void ApplyAppearance() { var a = Properties.Appearance; if (a.Options.UseFont && a.Font != null) Font = a.Font; if (a.Options.UseBackColor && !a.BackColor.IsEmpty) BackColor = a.BackColor; if (a.Options.UseForeColor && !a.ForeColor.IsEmpty) ForeColor = a.ForeColor; }
        protected override void OnCreateControl() { base.OnCreateControl(); ApplyAppearance(); }
        public void BeginInit() { }
        public void EndInit() { ApplyAppearance(); }
        public void Reset() => EditValue = null;
    }

    public class MemoEdit : TextEdit
    {
        public MemoEdit() { Multiline = true; AcceptsReturn = true; ScrollBars = ScrollBars.Vertical; }
        internal override RepositoryItemTextEdit CreateProperties() => new RepositoryItemMemoEdit();
        public new RepositoryItemMemoEdit Properties => (RepositoryItemMemoEdit)base.Properties;
        protected override void OnCreateControl() { base.OnCreateControl(); ScrollBars = Properties.ScrollBars; WordWrap = Properties.WordWrap; }
    }

    public class ButtonEdit : TextEdit
    {
        internal override RepositoryItemTextEdit CreateProperties() => new RepositoryItemButtonEdit();
        public new RepositoryItemButtonEdit Properties => (RepositoryItemButtonEdit)base.Properties;
        public event ButtonPressedEventHandler ButtonClick;
        public void PerformClick(EditorButton b) { ButtonClick?.Invoke(this, new ButtonPressedEventArgs(b)); Properties.OnButton(this, b); }
    }

    public class PopupBaseEdit : ButtonEdit, DevExpress.Utils.Win.IPopupControl
    {
        internal override RepositoryItemTextEdit CreateProperties() => new RepositoryItemPopupBase();
        public new RepositoryItemPopupBase Properties => (RepositoryItemPopupBase)base.Properties;
        public event EventHandler Popup;
        public event CloseUpEventHandler CloseUp;
        public Form PopupWindow { get; protected set; }
        /// <summary>
        /// ShowPopup only raises the Popup events and opens no drop-down, except in
        /// CheckedComboBoxEdit, which overrides it with its own list. DevExpress opens the editor's
        /// popup.
        /// </summary>
        public virtual void ShowPopup() { Popup?.Invoke(this, EventArgs.Empty); Properties.OnPopup(this); }
        public virtual void ClosePopup() { var e = new CloseUpEventArgs(EditValue); CloseUp?.Invoke(this, e); Properties.OnCloseUp(this, e); }
        protected override void OnMouseClick(MouseEventArgs e) { base.OnMouseClick(e); if (ReadOnly && Enabled) ShowPopup(); }
    }

    public class ComboBoxEdit : PopupBaseEdit
    {
        internal override RepositoryItemTextEdit CreateProperties() => new RepositoryItemComboBox();
        /// <summary>
        /// Items are never listed for the user in this stub because there is no drop-down, so the
        /// user can only type free text. DevExpress shows the items as a choice list.
        /// </summary>
        public new RepositoryItemComboBox Properties => (RepositoryItemComboBox)base.Properties;
        public int SelectedIndex { get => Properties.Items.IndexOf(EditValue); set => EditValue = value >= 0 && value < Properties.Items.Count ? Properties.Items[value] : null; }
        public object SelectedItem { get => EditValue; set => EditValue = value; }
    }

    public class LookUpEdit : PopupBaseEdit
    {
        internal override RepositoryItemTextEdit CreateProperties() => new RepositoryItemLookUpEdit();
        public new RepositoryItemLookUpEdit Properties => (RepositoryItemLookUpEdit)base.Properties;
    }

    public class CheckedComboBoxEdit : PopupBaseEdit
    {
        public CheckedComboBoxEdit() { ReadOnly = true; BackColor = SystemColors.Window; }
        internal override RepositoryItemTextEdit CreateProperties() => new RepositoryItemCheckedComboBoxEdit();
        public new RepositoryItemCheckedComboBoxEdit Properties => (RepositoryItemCheckedComboBoxEdit)base.Properties;
        public override object EditValue
        {
            get => base.EditValue;
            set
            {
                var parts = (value?.ToString() ?? "").Split(Properties.SeparatorChar).Select(s => s.Trim()).Where(s => s != "").ToList();
                foreach (var i in Properties.Items) i.CheckState = parts.Contains(i.Value?.ToString()) ? CheckState.Checked : CheckState.Unchecked;
                base.EditValue = value;
                ShowChecked();
            }
        }
        public void SetEditValue(object value) => EditValue = value;
        public void RefreshEditValue() => base.EditValue = Properties.GetCheckedItems();
        void ShowChecked() { var t = string.Join(Properties.SeparatorChar + " ", Properties.Items.Where(i => i.CheckState == CheckState.Checked).Select(i => i.ToString())); if (Text != t) Text = t; }
        protected override void OnTextChanged(EventArgs e) { }
        public override void ShowPopup()
        {
            if (PopupWindow != null && PopupWindow.Visible) return;
            var list = new CheckedListBoxControl { Dock = DockStyle.Fill, CheckOnClick = true };
            foreach (var i in Properties.Items) list.Items.Add(i);
            var f = new Popup.CheckedPopupContainerForm(list) { Width = Math.Max(Width, 150), Height = Math.Min(Properties.Items.Count, Properties.DropDownRows) * 18 + 8 };
            f.Location = PointToScreen(new Point(0, Height));
            PopupWindow = f;
            f.Deactivate += (s, e) => { f.Close(); };
            f.FormClosed += (s, e) => { var v = Properties.GetCheckedItems(); var old = base.EditValue; base.EditValue = v; ShowChecked(); ClosePopup(); };
            base.ShowPopup();
            f.Show(FindForm());
        }
    }

    public class DateEdit : DateTimePicker, IEditValue
    {
        object editValue;
        public DateEdit() { CustomFormat = " "; Montrer(); }
        public RepositoryItemDateEdit Properties { get; } = new RepositoryItemDateEdit();
        public event EventHandler EditValueChanged;
        /// <summary>
        /// In this stub, Cancel on EditValueChanging is ignored and the EditValue setter never
        /// raises the event. In DevExpress the old value is kept when a handler cancels.
        /// </summary>
        public event ChangingEventHandler EditValueChanging;
        // A cleared editor (no EditValue) reads as DateTime.MinValue, as under DevExpress, not as the picker's date.
        public DateTime DateTime { get => editValue is DateTime d ? d : DateTime.MinValue; set => EditValue = value; }
        public object EditValue
        {
            get => editValue;
            set
            {
                var ancienne = editValue;
                if (value is DateTime d) { editValue = d; if (d >= MinDate && d <= MaxDate) Value = d; }
                else if (value is string s && DateTime.TryParse(s, out var p)) { editValue = p; Value = p; }
                else editValue = null;
                Montrer();
                if (Equals(ancienne, editValue)) return;
                EditValueChanged?.Invoke(this, EventArgs.Empty); Properties.OnEditValueChanged(this);
            }
        }
        protected override void OnValueChanged(EventArgs e)
        {
            base.OnValueChanged(e);
            if (Equals(editValue, Value)) return;
            var c = new ChangingEventArgs(editValue, Value); EditValueChanging?.Invoke(this, c);
            editValue = Value; Montrer(); EditValueChanged?.Invoke(this, EventArgs.Empty); Properties.OnEditValueChanged(this);
        }
        public override void ResetText() { base.ResetText(); editValue = null; Montrer(); }
        // The box shows a date only while it holds the one the picker shows; with no value (null, DateTime.MinValue) it is blank, as under
        // DevExpress. A click or a key in a blank box takes the picker's date, which the user then types over or picks from the calendar.
        // Taking it changes the format, on which Mono recreates the handle: the click gives the new one the focus and paints it, so that it selects the part clicked.
        void Montrer() => Format = Equals(editValue, Value) ? DateTimePickerFormat.Short : DateTimePickerFormat.Custom;
        protected override void OnMouseDown(MouseEventArgs e) { if (Format == DateTimePickerFormat.Custom) { OnValueChanged(e); Focus(); Update(); } base.OnMouseDown(e); }
        protected override void OnKeyDown(KeyEventArgs e) { if (Format == DateTimePickerFormat.Custom) OnValueChanged(e); base.OnKeyDown(e); }
        /// <summary>
        /// ShowPopup does nothing here, while DevExpress opens the calendar drop-down.
        /// </summary>
        public void ShowPopup() { }
    }

    public class TimeEdit : DateTimePicker, ISupportInitialize, IEditValue
    {
        object editValue;
        public TimeEdit() { Format = DateTimePickerFormat.Custom; CustomFormat = "HH:mm"; ShowUpDown = true; editValue = Value; }
        public RepositoryItemTimeEdit Properties { get; } = new RepositoryItemTimeEdit();
        public event EventHandler EditValueChanged;
        public DateTime Time { get => Value; set => EditValue = value; }
        public object EditValue
        {
            get => editValue;
            set
            {
                DateTime d;
                if (value is DateTime dt) d = dt; else if (value is TimeSpan ts) d = DateTime.Today + ts; else if (value != null && DateTime.TryParse(value.ToString(), out var p)) d = p; else { editValue = value; return; }
                editValue = d;
                if (d < MinDate) d = DateTime.Today + d.TimeOfDay;
                if (Value != d) Value = d; else { EditValueChanged?.Invoke(this, EventArgs.Empty); Properties.OnEditValueChanged(this); }
            }
        }
        protected override void OnValueChanged(EventArgs e) { base.OnValueChanged(e); editValue = Value; EditValueChanged?.Invoke(this, EventArgs.Empty); Properties.OnEditValueChanged(this); }
        protected override void OnCreateControl() { base.OnCreateControl(); var m = Properties.MaskSettings.Get("mask") as string ?? Properties.Mask.EditMask; if (!string.IsNullOrEmpty(m)) CustomFormat = m; }
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class CheckEdit : CheckBox, IEditValue
    {
        /// <summary>
        /// Properties.Caption is not applied in this stub, so the CheckBox shows its own Text. In
        /// DevExpress the caption is the displayed text.
        /// </summary>
        public RepositoryItemCheckEdit Properties { get; } = new RepositoryItemCheckEdit();
        public event EventHandler EditValueChanged;
        /// <summary>
        /// EditValue reads as the bool Checked here and ignores ValueChecked, ValueUnchecked and
        /// ValueGrayed. DevExpress returns those values, so code that compares EditValue with them
        /// sees a different value here.
        /// </summary>
        public object EditValue { get => Checked; set => Checked = value is bool b ? b : value != null && value.ToString() == "1"; }
        protected override void OnCheckedChanged(EventArgs e) { base.OnCheckedChanged(e); EditValueChanged?.Invoke(this, e); Properties.OnEditValueChanged(this); }
    }

    public class SimpleButton : Button
    {
        public SimpleButton() { Appearance.Changed += (s, e) => Apply(); }
        public new AppearanceObject Appearance { get; } = new AppearanceObject();
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
        public ImageOptions ImageOptions { get; } = new ImageOptions();
        /// <summary>
        /// AllowFocus is only stored, so the button still takes focus. In DevExpress, setting it to
        /// false keeps the button from being focused.
        /// </summary>
        public bool AllowFocus { get; set; } = true;
        void Apply()
        {
            BackColor = Appearance.Options.UseBackColor && !Appearance.BackColor.IsEmpty ? Appearance.BackColor : SystemColors.Control;
            ForeColor = Appearance.Options.UseForeColor && !Appearance.ForeColor.IsEmpty ? Appearance.ForeColor : SystemColors.ControlText;
            if (Appearance.Font != null) Font = Appearance.Font;
            UseVisualStyleBackColor = !Appearance.Options.UseBackColor;
        }
        protected override void OnCreateControl() { base.OnCreateControl(); if (ImageOptions.Image != null && Image == null) Image = ImageOptions.Image; }
    }

    public class CheckButton : CheckBox
    {
        public CheckButton() { base.Appearance = System.Windows.Forms.Appearance.Button; TextAlign = ContentAlignment.MiddleCenter; Appearance.Changed += (s, e) => Apply(); }
        public new AppearanceObject Appearance { get; } = new AppearanceObject();
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
        public ImageOptions ImageOptions { get; } = new ImageOptions();
        public object GroupIndex { get; set; }
        void Apply()
        {
            BackColor = Appearance.Options.UseBackColor && !Appearance.BackColor.IsEmpty ? Appearance.BackColor : SystemColors.Control;
            ForeColor = Appearance.Options.UseForeColor && !Appearance.ForeColor.IsEmpty ? Appearance.ForeColor : SystemColors.ControlText;
            if (Appearance.Font != null) Font = Appearance.Font;
            UseVisualStyleBackColor = !Appearance.Options.UseBackColor;
        }
    }

    public class ListBoxControl : ListBox, ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }
        public new AppearanceObject Appearance { get; } = new AppearanceObject();
        /// <summary>
        /// BorderStyle is not forwarded to the ListBox in this stub, so it has no visible effect,
        /// unlike in DevExpress.
        /// </summary>
        public new BorderStyles BorderStyle { get; set; }
        protected override void OnCreateControl() { base.OnCreateControl(); if (Appearance.Options.UseFont && Appearance.Font != null) Font = Appearance.Font; }
    }

    public class CheckedListBoxControl : CheckedListBox
    {
        public CheckedListBoxControl() { Items = new ItemList(this); }
        public new event DevExpress.XtraEditors.Controls.ItemCheckEventHandler ItemCheck;
        public new ItemList Items { get; }
        public new AppearanceObject Appearance { get; } = new AppearanceObject();
        public new BorderStyles BorderStyle { get; set; }
        bool sync;
        protected override void OnItemCheck(System.Windows.Forms.ItemCheckEventArgs e)
        {
            base.OnItemCheck(e);
            if (sync || e.Index >= Items.Count) return;
            var it = Items[e.Index];
            if (!it.Enabled) { e.NewValue = e.CurrentValue; return; }
            sync = true; it.CheckState = e.NewValue; sync = false;
            BeginInvokeSafe(() => ItemCheck?.Invoke(this, new DevExpress.XtraEditors.Controls.ItemCheckEventArgs(e.Index, e.NewValue)));
        }
        void BeginInvokeSafe(Action a) { if (IsHandleCreated) BeginInvoke(a); else a(); }
        internal void Sync(CheckedListBoxItem it) { if (sync) return; var i = Items.IndexOf(it); if (i < 0 || i >= base.Items.Count) return; sync = true; SetItemCheckState(i, it.CheckState); sync = false; }
        public class ItemList : IEnumerable<CheckedListBoxItem>
        {
            readonly CheckedListBoxControl owner; readonly List<CheckedListBoxItem> items = new List<CheckedListBoxItem>();
            internal ItemList(CheckedListBoxControl o) { owner = o; }
            public int Count => items.Count;
            public CheckedListBoxItem this[int i] => items[i];
            public int IndexOf(CheckedListBoxItem i) => items.IndexOf(i);
            public void Add(CheckedListBoxItem it) { items.Add(it); it.Changed = () => owner.Sync(it); owner.sync = true; owner.SetItemCheckState(((CheckedListBox)owner).Items.Add(it), it.CheckState); owner.sync = false; }
            public void Add(object value, bool isChecked) => Add(new CheckedListBoxItem(value, null, isChecked ? CheckState.Checked : CheckState.Unchecked));
            public void Add(object value) => Add(value as CheckedListBoxItem ?? new CheckedListBoxItem(value));
            public void Clear() { items.Clear(); ((CheckedListBox)owner).Items.Clear(); }
            public IEnumerator<CheckedListBoxItem> GetEnumerator() => items.GetEnumerator();
            IEnumerator IEnumerable.GetEnumerator() => items.GetEnumerator();
        }
    }

    public class PictureEdit : PictureBox, IEditValue
    {
        public RepositoryItemPictureEdit Properties { get; } = new RepositoryItemPictureEdit();
        public object EditValue { get => Image; set => Image = value as Image ?? (value is byte[] b ? Image.FromStream(new System.IO.MemoryStream(b)) : null); }
    }

    public class PanelControl : Panel, ISupportInitialize
    {
        public PanelControl() { Appearance.Changed += (s, e) => { if (Appearance.Options.UseBackColor) BackColor = Appearance.BackColor; }; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
        public new BorderStyles BorderStyle { get => bs; set { bs = value; base.BorderStyle = value == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle; } }
        BorderStyles bs;
        public void BeginInit() { }
        public void EndInit() { }
    }

    /// <summary>
    /// GroupControl is a plain panel here and draws no caption header, unlike DevExpress's group
    /// box.
    /// </summary>
    public class GroupControl : PanelControl { }

    public class LabelControl : Label
    {
        /// <summary>
        /// Appearance is never applied to the label in this stub. DevExpress uses it for the
        /// label's font and colors.
        /// </summary>
        public AppearanceObject Appearance { get; } = new AppearanceObject();
    }

    public class ProgressBarControl : ProgressBar, ISupportInitialize, IEditValue
    {
        public ProgressBarControl() { Properties.Bar = this; }
        public RepositoryItemProgressBar Properties { get; } = new RepositoryItemProgressBar();
        public object EditValue { get => Value; set { var v = value == null ? 0 : Convert.ToInt32(value); Position = v; } }
        public int Position { get => Value; set => Value = Math.Max(Minimum, Math.Min(Maximum, value)); }
        public new void PerformStep() { Step = Properties.Step; Position = Value + Properties.Step; }
        public new void Increment(int v) => Position = Value + v;
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class MarqueeProgressBarControl : ProgressBar
    {
        public MarqueeProgressBarControl() { Style = ProgressBarStyle.Marquee; }
    }

    public class ImageOptions
    {
        public Image Image { get; set; }
        public ImageList ImageList { get; set; }
        public int ImageIndex { get; set; } = -1;
        public DevExpress.Utils.Svg.SvgImage SvgImage { get; set; }
    }

    public class XtraForm : Form
    {
        /// <summary>
        /// LookAndFeel is never read by the form in this stub, so it does not change painting the
        /// way DevExpress skinning does.
        /// </summary>
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
    }

    public class XtraUserControl : UserControl
    {
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
    }

    public static class XtraMessageBox
    {
        /// <summary>
        /// Every overload calls the standard WinForms MessageBox, so dialogs use the system look
        /// instead of DevExpress's skinned message form.
        /// </summary>
        public static DialogResult Show(string text) => MessageBox.Show(text);
        public static DialogResult Show(string text, string caption) => MessageBox.Show(text, caption);
        public static DialogResult Show(string text, string caption, MessageBoxButtons b) => MessageBox.Show(text, caption, b);
        public static DialogResult Show(string text, string caption, MessageBoxButtons b, MessageBoxIcon i) => MessageBox.Show(text, caption, b, i);
        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons b, MessageBoxIcon i) => MessageBox.Show(owner, text, caption, b, i);
        public static DialogResult Show(IWin32Window owner, string text) => MessageBox.Show(owner, text);
        public static DialogResult Show(IWin32Window owner, string text, string caption) => MessageBox.Show(owner, text, caption);
        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons b) => MessageBox.Show(owner, text, caption, b);
    }
}

namespace DevExpress.XtraEditors.Popup
{
    public class CheckedPopupContainerForm : Form
    {
        public CheckedPopupContainerForm(DevExpress.XtraEditors.CheckedListBoxControl list) { FormBorderStyle = FormBorderStyle.None; ShowInTaskbar = false; StartPosition = FormStartPosition.Manual; Controls.Add(list); ActiveControl = list; }
    }
}

namespace DevExpress.XtraEditors.Drawing
{
    public class ControlGraphicsInfoArgs : DevExpress.Utils.Drawing.GraphicsInfoArgs
    {
        public ControlGraphicsInfoArgs(DevExpress.XtraEditors.ViewInfo.BaseEditViewInfo viewInfo, DevExpress.Utils.Drawing.GraphicsCache cache, Rectangle bounds, bool drawTextOnGlass = false) : base(cache, bounds) { ViewInfo = viewInfo; }
        public DevExpress.XtraEditors.ViewInfo.BaseEditViewInfo ViewInfo { get; }
    }
    public class BaseEditPainter { public virtual void Draw(ControlGraphicsInfoArgs info) { } }
}

namespace DevExpress.XtraEditors.ViewInfo
{
    public class BaseEditViewInfo
    {
        public DevExpress.Utils.Drawing.ObjectState State { get; set; }
        public Rectangle Bounds { get; set; }
    }
}
