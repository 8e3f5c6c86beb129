// Stands in for the DevExpress WinForms suite (DevExpress.XtraEditors.Repository and .Controls):
// the editors' settings ("Properties") and their item types. Settings that only style are plain
// holders; the ones an editor acts on (items, data source, read-only, masks) tell it when they change.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItem : Component, ISupportInitialize
    {
        bool readOnly;
        internal event EventHandler Changed;
        protected internal void OnChanged() => Changed?.Invoke(this, EventArgs.Empty);

        public string Name { get; set; }
        public bool AutoHeight { get; set; } = true;
        public bool ReadOnly { get => readOnly; set { readOnly = value; OnChanged(); } }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public void BeginInit() { }
        public void EndInit() => OnChanged();
    }

    public class RepositoryItemTextEdit : RepositoryItem
    {
        string nullText = "";
        public MaskProperties Mask { get; } = new MaskProperties();
        public FormatInfo DisplayFormat { get; } = new FormatInfo();
        public FormatInfo EditFormat { get; } = new FormatInfo();
        public string NullText { get => nullText; set { nullText = value ?? ""; OnChanged(); } }
        public DefaultBoolean AllowNullInput { get; set; }
        public EditValueChangedFiringMode EditValueChangedFiringMode { get; set; }
    }

    public class RepositoryItemMemoEdit : RepositoryItemTextEdit { }

    public class RepositoryItemButtonEdit : RepositoryItemTextEdit
    {
        TextEditStyles textEditStyle;
        public EditorButtonCollection Buttons { get; } = new EditorButtonCollection();
        public TextEditStyles TextEditStyle { get => textEditStyle; set { textEditStyle = value; OnChanged(); } }
    }

    public class RepositoryItemPopupBase : RepositoryItemButtonEdit
    {
        public DefaultBoolean AllowDropDownWhenReadOnly { get; set; }
        public bool PopupSizeable { get; set; }
    }

    public class RepositoryItemComboBox : RepositoryItemPopupBase
    {
        public RepositoryItemComboBox() { Items.Changed += (s, e) => OnChanged(); }
        public ComboBoxItemCollection Items { get; } = new ComboBoxItemCollection();
        public int DropDownRows { get; set; } = 7;
        public bool CaseSensitiveSearch { get; set; }
        public bool AutoComplete { get; set; } = true;
    }

    public class RepositoryItemDateEdit : RepositoryItemPopupBase
    {
        DateTime minValue, maxValue;
        public RepositoryItemDateEdit() { Mask.Changed += (s, e) => OnChanged(); }
        public RepositoryItemTimeEdit CalendarTimeProperties { get; } = new RepositoryItemTimeEdit();
        public VistaCalendarViewStyle VistaCalendarViewStyle { get; set; }
        public bool ShowToday { get; set; } = true;
        public DateTime MinValue { get => minValue; set { minValue = value; OnChanged(); } }
        public DateTime MaxValue { get => maxValue; set { maxValue = value; OnChanged(); } }
    }

    public class RepositoryItemTimeEdit : RepositoryItemButtonEdit { }

    public class RepositoryItemSpinEdit : RepositoryItemButtonEdit
    {
        decimal minValue, maxValue;
        bool isFloatValue = true;
        public decimal MinValue { get => minValue; set { minValue = value; OnChanged(); } }
        public decimal MaxValue { get => maxValue; set { maxValue = value; OnChanged(); } }
        public bool IsFloatValue { get => isFloatValue; set { isFloatValue = value; OnChanged(); } }
    }

    public class RepositoryItemCheckEdit : RepositoryItem
    {
        public CheckStyles CheckStyle { get; set; }
        public event EventHandler CheckedChanged;
        internal void OnCheckedChanged(object editor) => CheckedChanged?.Invoke(editor, EventArgs.Empty);
    }

    public class RepositoryItemProgressBar : RepositoryItem
    {
    }

    /// <summary>A lookup's list: rows of DataSource shown by DisplayMember, valued by ValueMember.</summary>
    public class RepositoryItemLookUpEdit : RepositoryItemPopupBase
    {
        object dataSource;
        string displayMember = "", valueMember = "";
        public object DataSource { get => dataSource; set { dataSource = value; OnChanged(); } }
        public string DisplayMember { get => displayMember; set { displayMember = value ?? ""; OnChanged(); } }
        public string ValueMember { get => valueMember; set { valueMember = value ?? ""; OnChanged(); } }
        public LookUpColumnInfoCollection Columns { get; } = new LookUpColumnInfoCollection();
        public SearchMode SearchMode { get; set; }
        public bool CaseSensitiveSearch { get; set; }
        public int DropDownRows { get; set; } = 7;

        /// <summary>Adds a column for every field of the data source.</summary>
        public void PopulateColumns()
        {
            Columns.Clear();
            foreach (PropertyDescriptor p in ListRows.Properties(DataSource))
                Columns.Add(new LookUpColumnInfo(p.Name, p.DisplayName));
        }

        /// <summary>The data source's rows (DataRowView for a DataTable or DataView).</summary>
        public IList GetRows() => ListRows.Of(DataSource);

        public object GetValue(object row) => ListRows.Value(row, ValueMember);
        public string GetDisplayText(object row) => Convert.ToString(ListRows.Value(row, DisplayMember));
    }

    /// <summary>Checked items shown joined in one text; their values joined make the edit value.</summary>
    public class RepositoryItemCheckedComboBoxEdit : RepositoryItemPopupBase
    {
        public RepositoryItemCheckedComboBoxEdit() { Items.Changed += (s, e) => OnChanged(); }
        public CheckedListBoxItemCollection Items { get; } = new CheckedListBoxItemCollection();
        public char SeparatorChar { get; set; } = ',';
        public CheckedListBoxItemCollection GetItems() => Items;

        /// <summary>The checked values joined by the separator, "" when none is checked.</summary>
        public object GetCheckedItems() =>
            string.Join(SeparatorChar + " ", Items.Where(i => i.CheckState == CheckState.Checked).Select(i => Convert.ToString(i.Value)));
    }

    /// <summary>Reads the rows and fields of a DataTable, DataView, IListSource or list.</summary>
    public static class ListRows
    {
        public static IList Of(object source)
        {
            if (source is System.Data.DataTable table) return table.DefaultView;
            if (source is IListSource listSource) return listSource.GetList();
            if (source is IList list) return list;
            if (source is IEnumerable items) return items.Cast<object>().ToList();
            return new object[0];
        }

        public static PropertyDescriptorCollection Properties(object source)
        {
            IList list = Of(source);
            if (list is ITypedList typed) return typed.GetItemProperties(null);
            return list.Count > 0 ? TypeDescriptor.GetProperties(list[0]) : PropertyDescriptorCollection.Empty;
        }

        public static object Value(object row, string field)
        {
            if (row == null) return null;
            if (string.IsNullOrEmpty(field)) return row;
            if (row is System.Data.DataRowView view) return view.Row.Table.Columns.Contains(field) ? view[field] : null;
            if (row is System.Data.DataRow dataRow) return dataRow.Table.Columns.Contains(field) ? dataRow[field] : null;
            return TypeDescriptor.GetProperties(row).Find(field, true)?.GetValue(row);
        }
    }
}

namespace DevExpress.XtraEditors.Mask
{
    public enum MaskType { None, DateTime, DateTimeAdvancingCaret, Numeric, RegEx, Regular, Simple, Custom }

    public class MaskProperties
    {
        MaskType maskType;
        string editMask = "";
        internal event EventHandler Changed;
        public MaskType MaskType { get => maskType; set { maskType = value; Changed?.Invoke(this, EventArgs.Empty); } }
        public string EditMask { get => editMask; set { editMask = value ?? ""; Changed?.Invoke(this, EventArgs.Empty); } }
        public bool UseMaskAsDisplayFormat { get; set; }
    }
}

namespace DevExpress.XtraEditors.Controls
{
    public enum ButtonPredefines { Glyph, Ellipsis, Combo, DropDown, Close, Delete, OK, Plus, Minus, Search, Clear }
    public enum TextEditStyles { Standard, DisableTextEditor, HideTextEditor }
    public enum BorderStyles { Default, NoBorder, Simple, Flat, HotFlat, UltraFlat, Style3D, Office2003 }
    public enum SearchMode { AutoComplete, AutoFilter, OnlyInPopup, AutoSuggest, AutoSearch }
    public enum EditValueChangedFiringMode { Default, Buffered }
    public enum CheckStyles { Standard, Radio, Style1, Style16 }

    public class EditorButton
    {
        public EditorButton() : this(ButtonPredefines.Ellipsis) { }
        public EditorButton(ButtonPredefines kind) { Kind = kind; }
        public ButtonPredefines Kind { get; set; }
        public string Caption { get; set; } = "";
        public bool Visible { get; set; } = true;
    }

    public class EditorButtonCollection : Collection<EditorButton>
    {
        public void AddRange(EditorButton[] buttons) { foreach (var b in buttons) Add(b); }
    }

    /// <summary>A list that tells its owner when it changes.</summary>
    public class NotifyingList<T> : Collection<T>
    {
        internal event EventHandler Changed;
        internal void OnChanged() => Changed?.Invoke(this, EventArgs.Empty);
        public void AddRange(IEnumerable<T> items) { foreach (var i in items) Items.Add(i); OnChanged(); }
        protected override void InsertItem(int index, T item) { base.InsertItem(index, item); OnChanged(); }
        protected override void RemoveItem(int index) { base.RemoveItem(index); OnChanged(); }
        protected override void SetItem(int index, T item) { base.SetItem(index, item); OnChanged(); }
        protected override void ClearItems() { base.ClearItems(); OnChanged(); }
    }

    public class ComboBoxItemCollection : NotifyingList<object>
    {
        public void AddRange(IEnumerable items) => base.AddRange(items.Cast<object>());
    }

    public class ListBoxItem
    {
        public object Value { get; set; }
    }

    public class CheckedListBoxItem : ListBoxItem
    {
        CheckState checkState;
        internal CheckedListBoxItemCollection Owner;
        public CheckedListBoxItem() { }
        public CheckedListBoxItem(object value, string description) : this(value, description, CheckState.Unchecked) { }
        public CheckedListBoxItem(object value, string description, CheckState checkState) : this(value, description, checkState, true) { }
        public CheckedListBoxItem(object value, string description, CheckState checkState, bool enabled)
        {
            Value = value; Description = description; this.checkState = checkState; Enabled = enabled;
        }
        public string Description { get; set; }
        public bool Enabled { get; set; } = true;
        public CheckState CheckState { get => checkState; set { checkState = value; Owner?.OnChanged(); } }
        public override string ToString() => Description ?? Convert.ToString(Value);
    }

    public class CheckedListBoxItemCollection : NotifyingList<CheckedListBoxItem>
    {
        public void AddRange(CheckedListBoxItem[] items) => base.AddRange(items);
        public void Add(object value, string description) => Add(new CheckedListBoxItem(value, description));
        public void Add(object value, string description, CheckState checkState, bool enabled) =>
            Add(new CheckedListBoxItem(value, description, checkState, enabled));
        public List<object> GetCheckedValues() => this.Where(i => i.CheckState == CheckState.Checked).Select(i => i.Value).ToList();
        protected override void InsertItem(int index, CheckedListBoxItem item) { item.Owner = this; base.InsertItem(index, item); }
    }

    public class LookUpColumnInfo
    {
        public LookUpColumnInfo() { }
        public LookUpColumnInfo(string fieldName, string caption) { FieldName = fieldName; Caption = caption; }
        public LookUpColumnInfo(string fieldName, string caption, int width, FormatType formatType, string formatString,
            bool visible, HorzAlignment alignment, ColumnSortOrder sortOrder, DefaultBoolean allowSort)
            : this(fieldName, caption) { Width = width; Visible = visible; FormatType = formatType; FormatString = formatString; }
        public string FieldName { get; set; }
        public string Caption { get; set; }
        public int Width { get; set; }
        public bool Visible { get; set; } = true;
        public FormatType FormatType { get; set; }
        public string FormatString { get; set; }
    }

    public class LookUpColumnInfoCollection : Collection<LookUpColumnInfo>
    {
        public LookUpColumnInfo this[string fieldName] => this.FirstOrDefault(c => c.FieldName == fieldName);
        public void AddRange(LookUpColumnInfo[] columns) { foreach (var c in columns) Add(c); }
    }

    /// <summary>Raised as the user types in an auto-suggest lookup; a handler sets QuerySuggestions
    /// to a task yielding the rows to list.</summary>
    public class LookUpEditAutoSuggestEventArgs : EventArgs
    {
        public LookUpEditAutoSuggestEventArgs(string text) { Text = text; }
        public string Text { get; }
        public System.Threading.Tasks.Task<ICollection> QuerySuggestions { get; set; }
    }
    public delegate void LookUpEditAutoSuggestEventHandler(object sender, LookUpEditAutoSuggestEventArgs e);
}
