// Stands in for the DevExpress WinForms suite (DevExpress.XtraGrid.Views.*): the grid views. A view
// holds the rows of its grid's DataSource (a DataTable, DataView or list); row handles are positions
// in that list as shown. It reads and writes cells, knows its columns, focused row and selection,
// and raises the row and cell events of the DataGridView that shows the rows.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraPrinting;

namespace DevExpress.XtraGrid.Views.Base
{
    public enum ScrollVisibility { Never, Always, Auto }

    public abstract class BaseView : Component, ISupportInitialize
    {
        GridControl gridControl;
        protected int InitLevel;
        public string Name { get; set; }
        public string ViewCaption { get; set; }
        public BorderStyles BorderStyle { get; set; }
        public GridControl GridControl
        {
            get => gridControl;
            set { if (gridControl == value) return; gridControl = value; OnGridControlChanged(); }
        }
        protected virtual void OnGridControlChanged() { }
        public void BeginInit() => InitLevel++;
        public void EndInit() { if (--InitLevel <= 0) { InitLevel = 0; LayoutChanged(); } }
        public virtual void LayoutChanged() { }
    }

    public class FocusedRowChangedEventArgs : EventArgs
    {
        public FocusedRowChangedEventArgs(int prevFocusedRowHandle, int focusedRowHandle) { PrevFocusedRowHandle = prevFocusedRowHandle; FocusedRowHandle = focusedRowHandle; }
        public int PrevFocusedRowHandle { get; }
        public int FocusedRowHandle { get; }
    }
    public delegate void FocusedRowChangedEventHandler(object sender, FocusedRowChangedEventArgs e);

    public class CustomColumnDisplayTextEventArgs : EventArgs
    {
        public GridColumn Column { get; internal set; }
        public object Value { get; internal set; }
        public string DisplayText { get; set; }
        public int ListSourceRowIndex { get; internal set; }
    }
    public delegate void CustomColumnDisplayTextEventHandler(object sender, CustomColumnDisplayTextEventArgs e);

    public class CustomColumnDataEventArgs : EventArgs
    {
        public GridColumn Column { get; internal set; }
        public int ListSourceRowIndex { get; internal set; }
        public object Row { get; internal set; }
        public object Value { get; set; }
        public bool IsGetData { get; internal set; }
    }
    public delegate void CustomColumnDataEventHandler(object sender, CustomColumnDataEventArgs e);

    /// <summary>A view of rows and columns over the grid's data source.</summary>
    public class ColumnView : BaseView
    {
        IList rows = new object[0];
        int focused = GridControl.InvalidRowHandle;
        readonly SortedSet<int> selected = new SortedSet<int>();
        readonly Dictionary<(object, GridColumn), object> unboundValues = new Dictionary<(object, GridColumn), object>();
        bool syncing, bestFit;

        public ColumnView()
        {
            Columns = new GridColumnCollection(this);
            SortInfo = new GridColumnSortInfoCollection(this);
        }

        public GridColumnCollection Columns { get; }
        public GridColumnSortInfoCollection SortInfo { get; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();

        public event FocusedRowChangedEventHandler FocusedRowChanged;
        public event SelectionChangedEventHandler SelectionChanged;
        public event CustomColumnDisplayTextEventHandler CustomColumnDisplayText;
        public event CustomColumnDataEventHandler CustomUnboundColumnData;
        public event CustomSummaryEventHandler CustomSummaryCalculate;

        protected DataGridView Table => GridControl?.Table;
        /// <summary>Only the grid's main view is shown; other views of the grid keep their settings.</summary>
        protected bool IsMain => GridControl?.MainView == this;
        protected virtual bool MultiSelect => false;
        protected virtual bool Editable => true;
        protected virtual bool AutoPopulate => true;

        public int RowCount => rows.Count;
        public int DataRowCount => rows.Count;

        protected override void OnGridControlChanged()
        {
            var table = Table;
            if (table == null) return;
            table.CurrentCellChanged += (s, e) => { if (!syncing && IsMain) SetFocused(table.CurrentCell?.RowIndex ?? GridControl.InvalidRowHandle, false); };
            table.SelectionChanged += (s, e) =>
            {
                if (syncing || !IsMain) return;
                selected.Clear();
                foreach (DataGridViewRow r in table.SelectedRows) selected.Add(r.Index);
                SelectionChanged?.Invoke(this, new SelectionChangedEventArgs(CollectionChangeAction.Refresh, GridControl.InvalidRowHandle));
            };
            table.DataBindingComplete += (s, e) => { if (IsMain) PushStateToTable(); };
            table.CellFormatting += (s, e) => { if (IsMain) FormatCell(e); };
            table.CellParsing += (s, e) =>
            {
                if (IsMain && table.Columns[e.ColumnIndex].Tag is GridColumn column && string.IsNullOrEmpty(table.Columns[e.ColumnIndex].DataPropertyName))
                { SetRowCellValue(e.RowIndex, column, e.Value); e.ParsingApplied = true; }
            };
            // A ticked check box is posted at once, then its editor's CheckedChanged is raised.
            table.CurrentCellDirtyStateChanged += (s, e) =>
            {
                if (IsMain && table.CurrentCell is DataGridViewCheckBoxCell && table.IsCurrentCellDirty) table.CommitEdit(DataGridViewDataErrorContexts.Commit);
            };
            table.CellContentClick += (s, e) =>
            {
                if (!IsMain || e.RowIndex < 0 || !(table[e.ColumnIndex, e.RowIndex] is DataGridViewCheckBoxCell)) return;
                if (table.IsCurrentCellDirty) table.CommitEdit(DataGridViewDataErrorContexts.Commit);
                ((table.Columns[e.ColumnIndex].Tag as GridColumn)?.ColumnEdit as RepositoryItemCheckEdit)?.OnCheckedChanged(table[e.ColumnIndex, e.RowIndex]);
            };
            GridControl.FindBox.TextChanged += (s, e) => { if (IsMain) ApplyFind(GridControl.FindBox.Text); };
            OnDataSourceChanged();
        }

        internal void OnDataSourceChanged()
        {
            object source = GridControl?.DataSource;
            rows = source is DataTable table ? new DataView(table) : ListRows.Of(source);
            unboundValues.Clear();
            selected.Clear();
            if (AutoPopulate && Columns.Count == 0 && source != null) PopulateColumns();
            ApplySort();
            int old = focused;
            focused = rows.Count > 0 ? 0 : GridControl.InvalidRowHandle;
            if (old != focused) FocusedRowChanged?.Invoke(this, new FocusedRowChangedEventArgs(old, focused));
            LayoutChanged();
        }

        /// <summary>Makes one shown column for every field of the data source.</summary>
        public void PopulateColumns()
        {
            Columns.Clear();
            int index = 0;
            foreach (PropertyDescriptor p in ListRows.Properties(rows))
                Columns.Add(new GridColumn { FieldName = p.Name, Caption = p.DisplayName, Name = "col" + p.Name, VisibleIndex = index++ });
        }

        public void PopulateColumns(object dataSource)
        {
            Columns.Clear();
            int index = 0;
            foreach (PropertyDescriptor p in ListRows.Properties(dataSource))
                Columns.Add(new GridColumn { FieldName = p.Name, Caption = p.DisplayName, Name = "col" + p.Name, VisibleIndex = index++ });
        }

        /// <summary>Sorts a DataView source by the group columns, then the sort entries.</summary>
        internal void ApplySort()
        {
            if (!(rows is DataView view)) return;
            var keys = Columns.Where(c => c.GroupIndex >= 0).OrderBy(c => c.GroupIndex).Select(c => (c, c.SortOrder))
                .Concat(SortInfo.Select(s => (s.Column, s.SortOrder)))
                .Where(k => k.Item1 != null && view.Table.Columns.Contains(k.Item1.FieldName));
            view.Sort = string.Join(", ", keys.Select(k => "[" + k.Item1.FieldName + "]" + (k.Item2 == ColumnSortOrder.Descending ? " DESC" : "")).Distinct());
        }

        void ApplyFind(string text)
        {
            if (!(rows is DataView view)) return;
            string escaped = text.Replace("'", "''").Replace("[", "[[]").Replace("%", "[%]").Replace("*", "[*]");
            view.RowFilter = string.IsNullOrWhiteSpace(text) ? "" : string.Join(" OR ", view.Table.Columns.Cast<DataColumn>()
                .Select(c => "Convert([" + c.ColumnName + "], 'System.String') LIKE '%" + escaped + "%'"));
        }

        /// <summary>Rebuilds the shown columns and rows after a change of columns, options or data.</summary>
        public override void LayoutChanged()
        {
            var table = Table;
            if (InitLevel > 0 || table == null || !IsMain) return;
            syncing = true;
            table.DataSource = null;
            table.Columns.Clear();
            var properties = ListRows.Properties(rows);
            foreach (var column in Columns.Where(c => c.Visible).OrderBy(c => c.VisibleIndex))
            {
                var property = properties.Find(column.FieldName, true);
                bool bound = property != null && column.UnboundType == UnboundColumnType.Bound;
                DataGridViewColumn shown = property?.PropertyType == typeof(bool) || column.ColumnEdit is RepositoryItemCheckEdit
                    ? (DataGridViewColumn)new DataGridViewCheckBoxColumn() : new DataGridViewTextBoxColumn();
                shown.Name = column.Name ?? column.FieldName;
                shown.DataPropertyName = bound ? property.Name : "";
                shown.HeaderText = column.Caption;
                shown.Width = Math.Max(column.Width, Math.Max(column.MinWidth, 20));
                shown.FillWeight = Math.Max(1, shown.Width);
                shown.Tag = column;
                shown.ReadOnly = !Editable || !column.OptionsColumn.AllowEdit || column.OptionsColumn.ReadOnly || (property?.IsReadOnly ?? false);
                table.Columns.Add(shown);
            }
            table.AutoSizeColumnsMode = ColumnAutoWidth ? DataGridViewAutoSizeColumnsMode.Fill : DataGridViewAutoSizeColumnsMode.None;
            table.MultiSelect = MultiSelect;
            table.ReadOnly = !Editable;
            table.DataSource = rows;
            syncing = false;
            PushStateToTable();
            UpdateFooter();
        }

        /// <summary>Gives the shown rows the view's focused row and selection.</summary>
        void PushStateToTable()
        {
            var table = Table;
            if (table == null || table.Columns.Count == 0 || !IsMain) return;
            syncing = true;
            if (IsValidRowHandle(focused) && focused < table.Rows.Count)
            {
                var cell = table.Rows[focused].Cells.Cast<DataGridViewCell>().FirstOrDefault(c => c.Visible);
                if (cell != null) try { table.CurrentCell = cell; } catch (InvalidOperationException) { }
            }
            table.ClearSelection();
            foreach (int h in MultiSelect ? selected : (IEnumerable<int>)new[] { focused })
                if (h >= 0 && h < table.Rows.Count) table.Rows[h].Selected = true;
            if (bestFit) table.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.AllCells);
            syncing = false;
        }

        void SetFocused(int handle, bool push)
        {
            if (handle == focused) return;
            int old = focused;
            focused = handle;
            if (push) PushStateToTable();
            FocusedRowChanged?.Invoke(this, new FocusedRowChangedEventArgs(old, handle));
            OnFocusedRowChangedCore();
        }

        protected virtual void OnFocusedRowChangedCore() { }

        public int FocusedRowHandle
        {
            get => focused;
            set => SetFocused(IsValidRowHandle(value) ? value : GridControl.InvalidRowHandle, true);
        }


        public bool IsValidRowHandle(int rowHandle) => rowHandle >= 0 && rowHandle < rows.Count;
        public bool IsFilterRow(int rowHandle) => rowHandle == GridControl.AutoFilterRowHandle;

        /// <summary>The source's row object (a DataRowView for a table), null for an invalid handle.</summary>
        public object GetRow(int rowHandle) => IsValidRowHandle(rowHandle) ? rows[rowHandle] : null;
        public DataRow GetDataRow(int rowHandle) => (GetRow(rowHandle) as DataRowView)?.Row ?? GetRow(rowHandle) as DataRow;
        public DataRow GetFocusedDataRow() => GetDataRow(focused);

        public object GetRowCellValue(int rowHandle, string fieldName) => GetRowCellValue(rowHandle, Columns[fieldName] ?? new GridColumn { FieldName = fieldName });

        public object GetRowCellValue(int rowHandle, GridColumn column)
        {
            object row = GetRow(rowHandle);
            if (row == null || column == null) return null;
            if (IsBound(column)) return ListRows.Value(row, column.FieldName);
            unboundValues.TryGetValue((row, column), out object value);
            var args = new CustomColumnDataEventArgs { Column = column, ListSourceRowIndex = rowHandle, Row = row, Value = value, IsGetData = true };
            CustomUnboundColumnData?.Invoke(this, args);
            return args.Value;
        }

        public object GetFocusedRowCellValue(string fieldName) => GetRowCellValue(focused, fieldName);
        public object GetFocusedRowCellValue(GridColumn column) => GetRowCellValue(focused, column);

        public string GetRowCellDisplayText(int rowHandle, GridColumn column) =>
            DisplayText(rowHandle, column, GetRowCellValue(rowHandle, column));

        public void SetRowCellValue(int rowHandle, string fieldName, object value) => SetRowCellValue(rowHandle, Columns[fieldName] ?? new GridColumn { FieldName = fieldName }, value);

        public void SetRowCellValue(int rowHandle, GridColumn column, object value)
        {
            object row = GetRow(rowHandle);
            if (row == null || column == null) return;
            if (IsBound(column))
            {
                if (row is DataRowView view) view.Row[column.FieldName] = value ?? DBNull.Value;
                else TypeDescriptor.GetProperties(row).Find(column.FieldName, true)?.SetValue(row, value);
            }
            else
            {
                unboundValues[(row, column)] = value;
                CustomUnboundColumnData?.Invoke(this, new CustomColumnDataEventArgs { Column = column, ListSourceRowIndex = rowHandle, Row = row, Value = value, IsGetData = false });
            }
            if (IsMain && rowHandle < Table.Rows.Count) Table.InvalidateRow(rowHandle);
        }


        bool IsBound(GridColumn column) =>
            column.UnboundType == UnboundColumnType.Bound && ListRows.Properties(rows).Find(column.FieldName, true) != null;

        /// <summary>Handles of the selected rows; with single selection, the focused row.</summary>
        public int[] GetSelectedRows() => MultiSelect ? selected.Where(IsValidRowHandle).ToArray() : (IsValidRowHandle(focused) ? new[] { focused } : new int[0]);
        public int SelectedRowsCount => GetSelectedRows().Length;
        public void SelectRow(int rowHandle) { if (IsValidRowHandle(rowHandle) && selected.Add(rowHandle)) SelectionDone(CollectionChangeAction.Add, rowHandle); }
        public void ClearSelection() { if (selected.Count == 0) return; selected.Clear(); SelectionDone(CollectionChangeAction.Refresh, GridControl.InvalidRowHandle); }
        public bool IsRowSelected(int rowHandle) => GetSelectedRows().Contains(rowHandle);
        public void SelectAll() { for (int i = 0; i < rows.Count; i++) selected.Add(i); SelectionDone(CollectionChangeAction.Refresh, GridControl.InvalidRowHandle); }

        void SelectionDone(CollectionChangeAction action, int rowHandle)
        {
            PushStateToTable();
            SelectionChanged?.Invoke(this, new SelectionChangedEventArgs(action, rowHandle));
        }

        public void RefreshData() { if (IsMain) Table.Refresh(); UpdateFooter(); }
        public void BestFitColumns() { bestFit = true; if (IsMain && Table.Columns.Count > 0) Table.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.AllCells); }
        public bool PostEditor() => !IsMain || Table.EndEdit();

        /// <summary>The display text of a value: the column's format, then CustomColumnDisplayText.</summary>
        string DisplayText(int rowHandle, GridColumn column, object value)
        {
            string text = column.DisplayFormat.GetDisplayText(value);
            if (CustomColumnDisplayText == null) return text;
            var args = new CustomColumnDisplayTextEventArgs { Column = column, Value = value, DisplayText = text, ListSourceRowIndex = rowHandle };
            CustomColumnDisplayText(this, args);
            return args.DisplayText;
        }

        void FormatCell(DataGridViewCellFormattingEventArgs e)
        {
            if (e.RowIndex < 0 || !(Table.Columns[e.ColumnIndex].Tag is GridColumn column)) return;
            object value = string.IsNullOrEmpty(Table.Columns[e.ColumnIndex].DataPropertyName) ? GetRowCellValue(e.RowIndex, column) : e.Value;
            if (!(Table.Columns[e.ColumnIndex] is DataGridViewCheckBoxColumn))
            {
                e.Value = DisplayText(e.RowIndex, column, value);
                e.FormattingApplied = true;
            }
            else if (string.IsNullOrEmpty(Table.Columns[e.ColumnIndex].DataPropertyName)) e.Value = value;
            var appearance = new AppearanceObject();
            StyleCell(e.RowIndex, column, value, appearance);
            if (appearance.Options.UseBackColor) e.CellStyle.BackColor = appearance.BackColor;
            if (appearance.Options.UseForeColor) e.CellStyle.ForeColor = appearance.ForeColor;
            if (appearance.Options.UseFont && appearance.Font != null) e.CellStyle.Font = appearance.Font;
        }

        protected virtual void StyleCell(int rowHandle, GridColumn column, object value, AppearanceObject appearance) { }

        /// <summary>Works out a summary over all rows; a custom one asks CustomSummaryCalculate.</summary>
        internal object CalcSummary(GridSummaryItem item)
        {
            var handles = Enumerable.Range(0, rows.Count);
            if (item.SummaryType == SummaryItemType.Custom)
            {
                var args = new CustomSummaryEventArgs { Item = item, SummaryProcess = CustomSummaryProcess.Start, IsGroupSummary = item is GridGroupSummaryItem };
                CustomSummaryCalculate?.Invoke(this, args);
                foreach (int h in handles)
                {
                    args.SummaryProcess = CustomSummaryProcess.Calculate;
                    args.RowHandle = h;
                    args.FieldValue = GetRowCellValue(h, item.FieldName);
                    CustomSummaryCalculate?.Invoke(this, args);
                }
                args.SummaryProcess = CustomSummaryProcess.Finalize;
                CustomSummaryCalculate?.Invoke(this, args);
                return args.TotalValue;
            }
            var values = handles.Select(h => GetRowCellValue(h, item.FieldName)).Where(v => v != null && v != DBNull.Value).ToList();
            switch (item.SummaryType)
            {
                case SummaryItemType.Count: return values.Count;
                case SummaryItemType.Sum: return values.Sum(v => Convert.ToDecimal(v));
                case SummaryItemType.Average: return values.Count == 0 ? (object)null : values.Average(v => Convert.ToDecimal(v));
                case SummaryItemType.Min: return values.Count == 0 ? null : values.Min();
                case SummaryItemType.Max: return values.Count == 0 ? null : values.Max();
                default: return null;
            }
        }

        internal void UpdateFooter()
        {
            var footer = GridControl?.Footer;
            if (footer == null || !IsMain) return;
            var items = Columns.Where(c => c.Visible).SelectMany(c => c.Summary.Where(s => s.SummaryType != SummaryItemType.None).Select(s => (c, s))).ToList();
            footer.Visible = ShowFooter && items.Count > 0;
            if (footer.Visible) footer.Text = string.Join("    ", items.Select(i => i.c.Caption + ": " + i.s.GetDisplayText(i.s.SummaryValue)));
        }

        protected virtual bool ShowFooter => false;
        protected virtual bool ColumnAutoWidth => false;

        /// <summary>The shown columns and rows as a table of values (or display texts).</summary>
        internal DataTable ToExportTable(bool displayText)
        {
            var table = new DataTable();
            var shown = Columns.Where(c => c.Visible).OrderBy(c => c.VisibleIndex).ToList();
            foreach (var c in shown) table.Columns.Add(c.Caption, typeof(object));
            for (int h = 0; h < rows.Count; h++)
                table.Rows.Add(shown.Select(c => { object v = GetRowCellValue(h, c); return displayText ? DisplayText(h, c, v) : v; }).ToArray());
            return table;
        }

        public void ExportToXlsx(string path) => ExportToXlsx(path, new XlsxExportOptions());
        public void ExportToXlsx(string path, XlsxExportOptions options) => TableExport.ToXlsx(ToExportTable(options.TextExportMode == TextExportMode.Text), path, ViewCaption ?? Name);
        public void ExportToXls(string path) => TableExport.ToXls(ToExportTable(true), path);
        public void ExportToPdf(string path) => TableExport.ToPdf(ToExportTable(true), path, ViewCaption ?? Name);

        /// <summary>Writes the columns' place, width and visibility in the suite's layout format.</summary>
        public void SaveLayoutToXml(string path) => SaveLayoutToXml(path, null);
        public void SaveLayoutToXml(string path, OptionsLayoutGrid options)
        {
            var items = Columns.Select((c, i) => new XElement("property", new XAttribute("name", "Item" + (i + 1)), new XAttribute("isnull", "true"), new XAttribute("iskey", "true"),
                Prop("Name", c.Name), Prop("FieldName", c.FieldName), Prop("Caption", c.Caption), Prop("Visible", c.Visible ? "true" : "false"),
                Prop("VisibleIndex", c.VisibleIndex), Prop("Width", c.Width)));
            new XDocument(new XElement("XtraSerializer", new XAttribute("version", "1.0"), new XAttribute("application", "View"),
                new XElement("property", new XAttribute("name", "Columns"), new XAttribute("iskey", "true"), new XAttribute("value", Columns.Count), items))).Save(path);
        }

        static XElement Prop(string name, object value) => new XElement("property", new XAttribute("name", name), value);

        public void RestoreLayoutFromXml(string path) => RestoreLayoutFromXml(path, null);
        public void RestoreLayoutFromXml(string path, OptionsLayoutGrid options) { using (var s = File.OpenRead(path)) RestoreLayoutFromStream(s); }

        /// <summary>Reads a layout: each column it names (by Name, else FieldName) takes its place,
        /// width and visibility; a named column the view lacks is added.</summary>
        public void RestoreLayoutFromStream(Stream stream)
        {
            var columns = XDocument.Load(stream).Descendants("property").FirstOrDefault(p => (string)p.Attribute("name") == "Columns");
            if (columns == null) return;
            BeginInit();
            foreach (var item in columns.Elements("property"))
            {
                string Get(string n) => item.Elements("property").FirstOrDefault(p => (string)p.Attribute("name") == n)?.Value;
                var column = Columns.ColumnByName(Get("Name")) ?? Columns[Get("FieldName")];
                if (column == null && Get("FieldName") != null) column = Columns.AddField(Get("FieldName"));
                if (column == null) continue;
                if (Get("Caption") != null) column.Caption = Get("Caption");
                if (int.TryParse(Get("Width"), out int width)) column.Width = width;
                if (int.TryParse(Get("VisibleIndex"), out int index)) column.VisibleIndex = index;
                if (Get("Visible") == "false") column.VisibleIndex = -1;
            }
            EndInit();
        }
    }
}

namespace DevExpress.XtraGrid.Views.Grid
{
    using DevExpress.XtraGrid.Views.Base;

    public enum GridMultiSelectMode { RowSelect, CellSelect, CheckBoxRowSelect }
    public enum GroupFooterShowMode { Hidden, VisibleIfExpanded, VisibleAlways }

    /// <summary>Option holders; the ones the shown rows act on tell the view when they change.</summary>
    public class ViewOptions
    {
        internal Action Changed;
        protected void OnChanged() => Changed?.Invoke();
    }

    public class GridOptionsView : ViewOptions
    {
        bool showFooter;
        public bool ShowFooter { get => showFooter; set { showFooter = value; OnChanged(); } }
        bool columnAutoWidth = true;
        public bool ColumnAutoWidth { get => columnAutoWidth; set { columnAutoWidth = value; OnChanged(); } }
        public bool ShowAutoFilterRow { get; set; }
        public bool ShowPreview { get; set; }
        public bool ShowViewCaption { get; set; }
        public DefaultBoolean ShowHorizontalLines { get; set; }
        public bool RowAutoHeight { get; set; }
        public DefaultBoolean ColumnHeaderAutoHeight { get; set; }
        public bool AutoCalcPreviewLineCount { get; set; }
        public GroupFooterShowMode GroupFooterShowMode { get; set; }
    }

    public class GridOptionsBehavior : ViewOptions
    {
        bool editable = true, readOnly;
        public bool Editable { get => editable; set { editable = value; OnChanged(); } }
        public bool ReadOnly { get => readOnly; set { readOnly = value; OnChanged(); } }
        public bool AutoPopulateColumns { get; set; } = true;
        public DefaultBoolean AlignGroupSummaryInGroupRow { get; set; }
    }

    public class GridOptionsSelection : ViewOptions
    {
        bool multiSelect;
        public bool MultiSelect { get => multiSelect; set { multiSelect = value; OnChanged(); } }
        public GridMultiSelectMode MultiSelectMode { get; set; }
        public DefaultBoolean ShowCheckBoxSelectorInGroupRow { get; set; }
        public int CheckBoxSelectorColumnWidth { get; set; }
    }

    public class GridOptionsPrint
    {
        public bool PrintFooter { get; set; } = true;
        public bool UsePrintStyles { get; set; }
        public bool PrintDetails { get; set; }
        public bool PrintPreview { get; set; }
        public bool AutoWidth { get; set; } = true;
        public bool ExpandAllDetails { get; set; }
        public bool ExpandAllGroups { get; set; } = true;
    }

    public class GridAppearancesPrint
    {
        public AppearanceObject Preview { get; } = new AppearanceObject();
    }

    public class RowCellClickEventArgs : MouseEventArgs
    {
        public RowCellClickEventArgs(MouseEventArgs e, int rowHandle, GridColumn column, object cellValue)
            : base(e.Button, e.Clicks, e.X, e.Y, e.Delta) { RowHandle = rowHandle; Column = column; CellValue = cellValue; }
        public int RowHandle { get; }
        public GridColumn Column { get; }
        public object CellValue { get; }
    }
    public delegate void RowCellClickEventHandler(object sender, RowCellClickEventArgs e);

    public class RowCellStyleEventArgs : EventArgs
    {
        public RowCellStyleEventArgs(int rowHandle, GridColumn column, object cellValue, AppearanceObject appearance)
        { RowHandle = rowHandle; Column = column; CellValue = cellValue; Appearance = appearance; }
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
    }
    public delegate void RowStyleEventHandler(object sender, RowStyleEventArgs e);

    public class CustomRowCellEditEventArgs : EventArgs
    {
        public CustomRowCellEditEventArgs(int rowHandle, GridColumn column, RepositoryItem item) { RowHandle = rowHandle; Column = column; RepositoryItem = item; }
        public int RowHandle { get; }
        public GridColumn Column { get; }
        public RepositoryItem RepositoryItem { get; }
    }
    public delegate void CustomRowCellEditEventHandler(object sender, CustomRowCellEditEventArgs e);

    public class CustomMasterRowEventArgs : EventArgs
    {
        public CustomMasterRowEventArgs(int rowHandle, int relationIndex) { RowHandle = rowHandle; RelationIndex = relationIndex; }
        public int RowHandle { get; }
        public int RelationIndex { get; }
    }
    public delegate void CustomMasterRowEventHandler(object sender, CustomMasterRowEventArgs e);

    /// <summary>The grid view. Rows are shown ungrouped: group columns only order them. For data with
    /// child relations, the focused row's rows of the first relation are shown below as its detail.</summary>
    public class GridView : ColumnView
    {
        GridView detailView;
        int detailRow = GridControl.InvalidRowHandle;

        public GridView()
        {
            OptionsView.Changed = OptionsBehavior.Changed = OptionsSelection.Changed = LayoutChanged;
            GroupSummary = new GridGroupSummaryItemCollection { View = this };
        }
        public GridView(GridControl gridControl) : this() { GridControl = gridControl; }

        public GridOptionsView OptionsView { get; } = new GridOptionsView();
        public GridOptionsBehavior OptionsBehavior { get; } = new GridOptionsBehavior();
        public GridOptionsSelection OptionsSelection { get; } = new GridOptionsSelection();
        public GridOptionsPrint OptionsPrint { get; } = new GridOptionsPrint();
        public GridAppearancesPrint AppearancePrint { get; } = new GridAppearancesPrint();
        public GridGroupSummaryItemCollection GroupSummary { get; }
        public string PreviewFieldName { get; set; }
        public int DetailHeight { get; set; } = 350;
        public ScrollVisibility HorzScrollVisibility { get; set; }
        /// <summary>The number of group columns: the first GroupCount sort entries, or the columns with a GroupIndex.</summary>
        public int GroupCount { get => Math.Max(groupCount, Columns.Count(c => c.GroupIndex >= 0)); set => groupCount = value; }
        int groupCount;

        public event RowCellClickEventHandler RowCellClick;
        public event RowCellStyleEventHandler RowCellStyle;
        public event RowStyleEventHandler RowStyle;
        public event CustomRowCellEditEventHandler CustomRowCellEdit;
        public event CustomMasterRowEventHandler MasterRowExpanded;

        protected override bool MultiSelect => OptionsSelection.MultiSelect;
        protected override bool Editable => OptionsBehavior.Editable && !OptionsBehavior.ReadOnly;
        protected override bool AutoPopulate => OptionsBehavior.AutoPopulateColumns;
        protected override bool ShowFooter => OptionsView.ShowFooter;
        protected override bool ColumnAutoWidth => OptionsView.ColumnAutoWidth;

        public bool IsGroupRow(int rowHandle) => false;
        public void ExpandAllGroups() { }
        public void CollapseAllGroups() { }

        /// <summary>Shows the find box above the rows; its text filters them.</summary>
        public void ShowFindPanel() { if (GridControl != null) { GridControl.FindBox.Visible = true; GridControl.FindBox.Focus(); } }

        /// <summary>Writes the rows to a PDF in the temporary folder and opens it.</summary>
        public void ShowPrintPreview()
        {
            string path = Path.Combine(Path.GetTempPath(), (Name ?? "grid") + ".pdf");
            ExportToPdf(path);
            try { System.Diagnostics.Process.Start(path); } catch (Exception) { }
        }

        /// <summary>The detail view shown for the row and relation, null when it is not shown.</summary>
        public BaseView GetDetailView(int rowHandle, int relationIndex) => rowHandle == detailRow && relationIndex == 0 ? detailView : null;

        protected override void OnGridControlChanged()
        {
            base.OnGridControlChanged();
            if (GridControl == null) return;
            GridControl.Table.CellMouseClick += (s, e) =>
            {
                if (!IsMain || e.RowIndex < 0 || e.ColumnIndex < 0) return;
                var column = GridControl.Table.Columns[e.ColumnIndex].Tag as GridColumn;
                RowCellClick?.Invoke(this, new RowCellClickEventArgs(e, e.RowIndex, column, GetRowCellValue(e.RowIndex, column)));
            };
            GridControl.Table.CellBeginEdit += (s, e) =>
            {
                if (!IsMain) return;
                var column = GridControl.Table.Columns[e.ColumnIndex].Tag as GridColumn;
                CustomRowCellEdit?.Invoke(this, new CustomRowCellEditEventArgs(e.RowIndex, column, column?.ColumnEdit));
            };
        }

        protected override void StyleCell(int rowHandle, GridColumn column, object value, AppearanceObject appearance)
        {
            RowStyle?.Invoke(this, new RowStyleEventArgs(rowHandle, appearance));
            RowCellStyle?.Invoke(this, new RowCellStyleEventArgs(rowHandle, column, value, appearance));
        }

        /// <summary>Shows the focused row's child rows (first relation) below and raises MasterRowExpanded.</summary>
        protected override void OnFocusedRowChangedCore()
        {
            var grid = GridControl;
            var relation = GetDataRow(FocusedRowHandle)?.Table.ChildRelations.Cast<DataRelation>().FirstOrDefault();
            if (grid == null || relation == null) { if (grid != null) grid.DetailTable.Visible = false; return; }
            var children = GetDataRow(FocusedRowHandle).GetChildRows(relation);
            var table = relation.ChildTable.Clone();
            foreach (var child in children) table.ImportRow(child);
            detailView = detailView ?? new GridView();
            detailRow = FocusedRowHandle;
            grid.DetailTable.Height = Math.Min(DetailHeight, Math.Max(100, grid.Height / 2));
            grid.DetailTable.DataSource = table;
            detailView.Columns.Clear();
            detailView.PopulateColumns(table);
            MasterRowExpanded?.Invoke(this, new CustomMasterRowEventArgs(detailRow, 0));
            foreach (DataGridViewColumn shown in grid.DetailTable.Columns)
                shown.Visible = detailView.Columns[shown.DataPropertyName]?.Visible ?? true;
            grid.DetailTable.Visible = true;
        }
    }
}
