// Stands in for the DevExpress WinForms suite (DevExpress.DashboardCommon, .DashboardWin,
// .DataAccess): a dashboard is kept as its XML; the viewer asks for the data of each data source
// the dashboard names (DataLoading) and shows each one's rows in a table. A click on a row hands
// that row on as the item's underlying data.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using DevExpress.DataAccess.ConnectionParameters;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.DataAccess
{
    public enum DocumentLoadingBehavior { Prompt, LoadSafely, LoadAsIs }
}

namespace DevExpress.DataAccess.ConnectionParameters
{
    public class DataConnectionParametersBase { }

    public class SqlServerConnectionParametersBase : DataConnectionParametersBase
    {
        public string ServerName { get; set; }
        public string DatabaseName { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
    }
}

namespace DevExpress.DashboardCommon
{
    public class Dashboard : IDisposable
    {
        XDocument xml = new XDocument(new XElement("Dashboard", new XElement("DataSources")));

        public string Title => (string)xml.Root.Element("Title")?.Attribute("Text");
        public void LoadFromXml(Stream stream) => xml = XDocument.Load(stream);
        public XDocument SaveToXDocument() => new XDocument(xml);

        /// <summary>The data sources the dashboard names: (component name, name, is SQL).</summary>
        internal IEnumerable<(string Component, string Name, bool Sql)> DataSources() =>
            xml.Root.Element("DataSources")?.Elements().Select(e => ((string)e.Attribute("ComponentName"), (string)e.Attribute("Name"), e.Name.LocalName.StartsWith("Sql")))
            ?? Enumerable.Empty<(string, string, bool)>();

        public void Dispose() { }
    }

    public class DashboardObjectDataSource
    {
        public DashboardObjectDataSource(string name, object dataSource) { Name = name; DataSource = dataSource; }
        public string Name { get; set; }
        public string ComponentName { get; set; }
        public object DataSource { get; set; }
        public XElement SaveToXml() => new XElement("ObjectDataSource", new XAttribute("Name", Name ?? ""), new XAttribute("ComponentName", ComponentName ?? ""));
    }

    public class DataLoadingEventArgs : EventArgs
    {
        public DataLoadingEventArgs(string componentName, string name) { DataSourceComponentName = componentName; DataSourceName = name; }
        public string DataSourceComponentName { get; }
        public string DataSourceName { get; }
        public object Data { get; set; }
    }
    public delegate void DataLoadingEventHandler(object sender, DataLoadingEventArgs e);

    public class DashboardConfigureDataConnectionEventArgs : EventArgs
    {
        public DashboardConfigureDataConnectionEventArgs(string dataSourceName, DataConnectionParametersBase parameters) { DataSourceName = dataSourceName; ConnectionParameters = parameters; }
        public string DataSourceName { get; }
        public DataConnectionParametersBase ConnectionParameters { get; set; }
    }
    public delegate void DashboardConfigureDataConnectionEventHandler(object sender, DashboardConfigureDataConnectionEventArgs e);

    /// <summary>A row of underlying data; the indexer reads a field by name.</summary>
    public class DashboardDataRow
    {
        readonly object row;
        internal DashboardDataRow(object row) { this.row = row; }
        public object this[string columnName] => ListRows.Value(row, columnName);
    }

    public class DashboardUnderlyingDataSet
    {
        readonly List<DashboardDataRow> rows;
        internal DashboardUnderlyingDataSet(IEnumerable<object> rows) { this.rows = rows.Select(r => new DashboardDataRow(r)).ToList(); }
        public int RowCount => rows.Count;
        public DashboardDataRow this[int index] => rows[index];
    }
}

namespace DevExpress.DashboardWin
{
    using DevExpress.DashboardCommon;

    public class DashboardItemMouseActionEventArgs : EventArgs
    {
        readonly object row;
        internal DashboardItemMouseActionEventArgs(string itemName, object row) { DashboardItemName = itemName; this.row = row; }
        public string DashboardItemName { get; }
        public DashboardUnderlyingDataSet GetUnderlyingData() => new DashboardUnderlyingDataSet(row == null ? new object[0] : new[] { row });
    }
    public delegate void DashboardItemMouseActionEventHandler(object sender, DashboardItemMouseActionEventArgs e);

    public class DataSourceOptionsContainer
    {
        public DataAccess.DocumentLoadingBehavior ObjectDataSourceLoadingBehavior { get; set; }
    }

    public class DashboardViewer : UserControl, ISupportInitialize
    {
        Dashboard dashboard;
        readonly FlowLayoutPanel panel = new FlowLayoutPanel { Dock = DockStyle.Fill, AutoScroll = true, FlowDirection = FlowDirection.TopDown, WrapContents = false };

        public DashboardViewer() { Controls.Add(panel); }
        public DashboardViewer(IContainer container) : this() { container?.Add(this); }

        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public bool AsyncMode { get; set; }
        public bool UseNeutralFilterMode { get; set; }
        public DataSourceOptionsContainer DataSourceOptions { get; } = new DataSourceOptionsContainer();

        public event DataLoadingEventHandler DataLoading;
        public event DashboardConfigureDataConnectionEventHandler ConfigureDataConnection;
        public event DashboardItemMouseActionEventHandler DashboardItemClick;
        public event DashboardItemMouseActionEventHandler DashboardItemDoubleClick;

        public Dashboard Dashboard { get => dashboard; set { dashboard = value; ReloadData(); } }

        public void LoadDashboard(Stream stream)
        {
            var loaded = new Dashboard();
            loaded.LoadFromXml(stream);
            Dashboard = loaded;
        }

        /// <summary>Asks for each data source's data again and shows it.</summary>
        public void ReloadData()
        {
            panel.Controls.Clear();
            if (dashboard == null) return;
            if (!string.IsNullOrEmpty(dashboard.Title)) panel.Controls.Add(new Label { Text = dashboard.Title, AutoSize = true, Font = new System.Drawing.Font(Font, System.Drawing.FontStyle.Bold) });
            foreach (var source in dashboard.DataSources())
            {
                if (source.Sql) ConfigureDataConnection?.Invoke(this, new DashboardConfigureDataConnectionEventArgs(source.Name, new SqlServerConnectionParametersBase()));
                var args = new DataLoadingEventArgs(source.Component, source.Name);
                DataLoading?.Invoke(this, args);
                if (args.Data == null) continue;
                var rows = ListRows.Of(args.Data);
                var table = new DataGridView { DataSource = rows, ReadOnly = true, AllowUserToAddRows = false, Width = Math.Max(200, Width - 25), Height = Math.Max(150, Height - 40), SelectionMode = DataGridViewSelectionMode.FullRowSelect };
                table.CellClick += (s, e) => { if (e.RowIndex >= 0) DashboardItemClick?.Invoke(this, new DashboardItemMouseActionEventArgs(source.Component, rows[e.RowIndex])); };
                table.CellDoubleClick += (s, e) => { if (e.RowIndex >= 0) DashboardItemDoubleClick?.Invoke(this, new DashboardItemMouseActionEventArgs(source.Component, rows[e.RowIndex])); };
                panel.Controls.Add(table);
            }
        }

        public void BeginInit() { }
        public void EndInit() { }
    }
}
