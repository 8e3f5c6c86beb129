// Stands in for the DevExpress WinForms suite (DevExpress.XtraGrid): the grid control shows its
// main view's rows in a DataGridView; columns, summaries and levels are described here.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraPrinting;

namespace DevExpress.XtraGrid
{
    /// <summary>Hosts the main view: a find box (hidden until the view asks for it), the rows in a
    /// DataGridView, a footer with the column totals and, for data with child relations, the focused
    /// row's detail rows.</summary>
    public class GridControl : UserControl, ISupportInitialize
    {
        public const int InvalidRowHandle = int.MinValue;
        public const int AutoFilterRowHandle = int.MinValue + 2;

        object dataSource;
        BaseView mainView;
        internal readonly DataGridView Table = new DataGridView
        {
            Dock = DockStyle.Fill, AutoGenerateColumns = false, AllowUserToAddRows = false, AllowUserToDeleteRows = false,
            SelectionMode = DataGridViewSelectionMode.FullRowSelect, RowHeadersWidth = 24, BackgroundColor = SystemColors.Window
        };
        internal readonly TextBox FindBox = new TextBox { Dock = DockStyle.Top, Visible = false };
        internal readonly Label Footer = new Label { Dock = DockStyle.Bottom, Height = 20, Visible = false, TextAlign = ContentAlignment.MiddleLeft };
        internal readonly DataGridView DetailTable = new DataGridView
        {
            Dock = DockStyle.Bottom, Height = 150, Visible = false, ReadOnly = true, AllowUserToAddRows = false, RowHeadersWidth = 24
        };

        public GridControl()
        {
            Controls.Add(Table);
            Controls.Add(DetailTable);
            Controls.Add(Footer);
            Controls.Add(FindBox);
        }

        public object DataSource
        {
            get => dataSource;
            set { dataSource = value; (mainView as ColumnView)?.OnDataSourceChanged(); }
        }

        /// <summary>The main view: a GridView until another is set, as DevExpress creates one with the control.</summary>
        public BaseView MainView
        {
            get => mainView ?? (MainView = new GridView());
            set { mainView = value; if (value != null) value.GridControl = this; }
        }

        public ViewRepositoryCollection ViewCollection { get; } = new ViewRepositoryCollection();
        public GridLevelNode LevelTree { get; } = new GridLevelNode();
        public object MenuManager { get; set; }
        public RepositoryItemCollection RepositoryItems { get; } = new RepositoryItemCollection();
        public ControlNavigator EmbeddedNavigator { get; } = new ControlNavigator();

        public void BeginInit() => mainView?.BeginInit();
        public void EndInit() => mainView?.EndInit();
        public void RefreshDataSource() => (mainView as ColumnView)?.OnDataSourceChanged();

        public void ExportToXlsx(string path) => ExportToXlsx(path, new XlsxExportOptions());
        public void ExportToXlsx(string path, XlsxExportOptions options) => (MainView as ColumnView)?.ExportToXlsx(path, options);
        public void ExportToXls(string path) => (MainView as ColumnView)?.ExportToXls(path);
        public void ExportToPdf(string path) => (mainView as ColumnView)?.ExportToPdf(path);
    }

    public class ControlNavigator
    {
        public Padding Margin { get; set; }
    }

    public class RepositoryItemCollection : Collection<RepositoryItem>
    {
        public void AddRange(RepositoryItem[] items) { foreach (var i in items) Add(i); }
    }

    public class ViewRepositoryCollection : Collection<BaseView>
    {
        public void AddRange(BaseView[] views) { foreach (var v in views) Add(v); }
    }

    /// <summary>A level of the grid: the view used for the rows of a named relation.</summary>
    public class GridLevelNode
    {
        public string RelationName { get; set; }
        public GridLevelNodeCollection Nodes { get; } = new GridLevelNodeCollection();
    }

    public class GridLevelNodeCollection : Collection<GridLevelNode>
    {
        public void AddRange(GridLevelNode[] nodes) { foreach (var n in nodes) Add(n); }
    }

    /// <summary>A summary of one field over the view's rows; SummaryValue is worked out on request.</summary>
    public class GridSummaryItem
    {
        public GridSummaryItem() { }
        public GridSummaryItem(SummaryItemType summaryType, string fieldName, string displayFormat)
        {
            SummaryType = summaryType; FieldName = fieldName; DisplayFormat = displayFormat;
        }
        public SummaryItemType SummaryType { get; set; } = SummaryItemType.None;
        public string FieldName { get; set; }
        public string DisplayFormat { get; set; }
        public object Tag { get; set; }
        internal ColumnView View { get; set; }

        public object SummaryValue => View?.CalcSummary(this);

        public string GetDisplayText(object value) =>
            string.IsNullOrEmpty(DisplayFormat) ? Convert.ToString(value) : string.Format(DisplayFormat, value);
    }

    public class GridColumnSummaryItem : GridSummaryItem
    {
        public GridColumnSummaryItem() { }
        public GridColumnSummaryItem(SummaryItemType summaryType, string fieldName, string displayFormat) : base(summaryType, fieldName, displayFormat) { }
    }

    public class GridGroupSummaryItem : GridSummaryItem
    {
        public GridGroupSummaryItem() { }
        public GridGroupSummaryItem(SummaryItemType summaryType, string fieldName, GridColumn showInGroupColumnFooter, string displayFormat)
            : base(summaryType, fieldName, displayFormat) { ShowInGroupColumnFooter = showInGroupColumnFooter; }
        public GridColumn ShowInGroupColumnFooter { get; set; }
    }

    public class GridSummaryItemCollection<T> : Collection<T> where T : GridSummaryItem
    {
        internal ColumnView View;
        internal Func<string> DefaultField;
        public void AddRange(T[] items) { foreach (var i in items) Add(i); }
        protected override void InsertItem(int index, T item)
        {
            item.View = View;
            if (string.IsNullOrEmpty(item.FieldName) && DefaultField != null) item.FieldName = DefaultField();
            base.InsertItem(index, item);
            View?.LayoutChanged();
        }
    }

    public class GridGroupSummaryItemCollection : GridSummaryItemCollection<GridSummaryItem>
    {
        public GridGroupSummaryItem Add(SummaryItemType summaryType, string fieldName, GridColumn showInColumn, string displayFormat)
        {
            var item = new GridGroupSummaryItem(summaryType, fieldName, showInColumn, displayFormat);
            Add(item);
            return item;
        }
    }

    public class GridColumnSummaryItemCollection : GridSummaryItemCollection<GridColumnSummaryItem>
    {
        public GridColumnSummaryItem Add(SummaryItemType summaryType, string fieldName, string displayFormat)
        {
            var item = new GridColumnSummaryItem(summaryType, fieldName, displayFormat);
            Add(item);
            return item;
        }
        public void AddRange(GridSummaryItem[] items) { foreach (var i in items) Add((GridColumnSummaryItem)i); }
    }
}

namespace DevExpress.XtraGrid.Columns
{
    public class OptionsColumn
    {
        public bool AllowEdit { get; set; } = true;
        public bool ReadOnly { get; set; }
        public bool ShowInExpressionEditor { get; set; } = true;
    }

    /// <summary>A column of a view: the field it shows, its caption, place and format.</summary>
    public class GridColumn : Component
    {
        string caption, fieldName = "";
        int visibleIndex = -1, width = 75;
        internal ColumnView ViewCore;

        public GridColumn()
        {
            Summary = new GridColumnSummaryItemCollection { DefaultField = () => FieldName };
        }

        public string Name { get; set; }
        public string FieldName { get => fieldName; set { fieldName = value ?? ""; Changed(); } }
        public string Caption { get => caption ?? fieldName; set { caption = value; Changed(); } }
        public int VisibleIndex { get => visibleIndex; set { visibleIndex = value; Changed(); } }
        public bool Visible
        {
            get => visibleIndex >= 0;
            set
            {
                if (value == Visible) return;
                visibleIndex = value ? (ViewCore?.Columns.Where(c => c.Visible).Select(c => c.visibleIndex + 1).DefaultIfEmpty(0).Max() ?? 0) : -1;
                Changed();
            }
        }
        public int Width { get => width; set { width = value; Changed(); } }
        public int MinWidth { get; set; }
        public int GroupIndex { get; set; } = -1;
        public ColumnSortOrder SortOrder { get; set; }
        public RepositoryItem ColumnEdit { get; set; }
        public UnboundColumnType UnboundType { get; set; }
        public OptionsColumn OptionsColumn { get; } = new OptionsColumn();
        public FormatInfo DisplayFormat { get; } = new FormatInfo();
        public FormatInfo GroupFormat { get; } = new FormatInfo();
        public GridColumnSummaryItemCollection Summary { get; }
        public int AbsoluteIndex => ViewCore?.Columns.IndexOf(this) ?? -1;
        public ColumnView View => ViewCore;

        /// <summary>The column's first total summary (one is added when the column has none).</summary>
        public GridColumnSummaryItem SummaryItem
        {
            get { if (Summary.Count == 0) Summary.Add(new GridColumnSummaryItem()); return Summary[0]; }
        }

        void Changed() => ViewCore?.LayoutChanged();
    }

    /// <summary>The columns of a view; the string indexer finds a column by its field name.</summary>
    public class GridColumnCollection : Collection<GridColumn>
    {
        readonly ColumnView view;
        internal GridColumnCollection(ColumnView view) { this.view = view; }

        public GridColumn this[string fieldName] => ColumnByFieldName(fieldName);
        public GridColumn ColumnByFieldName(string fieldName) => this.FirstOrDefault(c => string.Equals(c.FieldName, fieldName, StringComparison.OrdinalIgnoreCase));
        public GridColumn ColumnByName(string name) => this.FirstOrDefault(c => c.Name == name);
        public void AddRange(GridColumn[] columns) { foreach (var c in columns) Add(c); }

        /// <summary>Adds a hidden column for the field.</summary>
        public GridColumn AddField(string fieldName)
        {
            var column = new GridColumn { FieldName = fieldName, Name = "col" + fieldName };
            Add(column);
            return column;
        }

        protected override void InsertItem(int index, GridColumn item)
        {
            item.ViewCore = view;
            item.Summary.View = view;
            foreach (var s in item.Summary) s.View = view;
            base.InsertItem(index, item);
            view.LayoutChanged();
        }
        protected override void RemoveItem(int index) { base.RemoveItem(index); view.LayoutChanged(); }
        protected override void ClearItems() { base.ClearItems(); view.LayoutChanged(); }
    }

    public class GridColumnSortInfo
    {
        public GridColumnSortInfo(GridColumn column, ColumnSortOrder sortOrder) { Column = column; SortOrder = sortOrder; }
        public GridColumn Column { get; }
        public ColumnSortOrder SortOrder { get; }
    }

    /// <summary>The sort of a view; adding entries sorts the rows by them.</summary>
    public class GridColumnSortInfoCollection : Collection<GridColumnSortInfo>
    {
        readonly ColumnView view;
        internal GridColumnSortInfoCollection(ColumnView view) { this.view = view; }
        public void AddRange(GridColumnSortInfo[] infos)
        {
            foreach (var i in infos) Items.Add(i);
            view.ApplySort();
        }
        protected override void InsertItem(int index, GridColumnSortInfo item) { base.InsertItem(index, item); view.ApplySort(); }
    }
}
