using System;
using System.Collections;
using DevExpress.Data;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;

namespace LORVAVEX.MINETRA.WinForms.Common
{
    /// <summary>
    /// Multiple selection by check marks: adds to the view the check column "CheckMarkSelection",
    /// first, whose ticks choose rows; the chosen rows (the view's row objects) are kept in the
    /// order they were ticked.
    /// </summary>
    public class GridCheckMarksSelection
    {
        private readonly GridView view;
        private readonly ArrayList selection = new ArrayList();

        public GridCheckMarksSelection(GridView view)
        {
            this.view = view;
            GridColumn column = view.Columns.AddField("CheckMarkSelection");
            column.Caption = " ";
            column.UnboundType = UnboundColumnType.Boolean;
            column.ColumnEdit = new RepositoryItemCheckEdit();
            column.OptionsColumn.AllowEdit = true;
            column.VisibleIndex = 0;
            column.Visible = true;
            view.CustomUnboundColumnData += (sender, e) =>
            {
                if (e.Column != column)
                    return;
                if (e.IsGetData)
                    e.Value = selection.Contains(e.Row);
                else if (Convert.ToBoolean(e.Value) && !selection.Contains(e.Row))
                    selection.Add(e.Row);
                else if (!Convert.ToBoolean(e.Value))
                    selection.Remove(e.Row);
            };
        }

        public int SelectedCount
        {
            get { return selection.Count; }
        }

        /// <summary>True when every row of the view is ticked.</summary>
        public bool IsSelectedAll
        {
            get { return view.DataRowCount > 0 && selection.Count == view.DataRowCount; }
        }

        /// <summary>The index-th ticked row (a DataRowView for a table).</summary>
        public object GetSelectedRow(int index)
        {
            return selection[index];
        }

        public void ClearSelection()
        {
            selection.Clear();
            view.RefreshData();
        }
    }
}
