using System;
using System.Data;
using LORVAVEX.MINETRA.CoreFoundation.eBook.BusinessLayer;
using LORVAVEX.PROCNASA.BackgroundTask;

namespace LORVAVEX.MINETRA.Satelites.AuditaNET.Core.BusinessLayer.ERP
{
    /// <summary>
    /// The ERP's payments imported into AuditaNET, book PagosERP: the columns of the payments layout,
    /// the kind of payment (Tipo: "C" from customers, "P" to suppliers) and the reconciliation's
    /// findings (ExisteSAT, DatosCorrectos).
    /// </summary>
    public class CLS_PagosERP_BAL
    {
        public const string BookName = "PagosERP";

        public CLS_BackgroundCallBack CallBack { get; set; }

        /// <summary>
        /// Adds the layout rows to the book in one transaction as payments of that kind, writes each
        /// one's folio into its NUM_DOC, sends them with REFRESHSOURCE and returns how many there were.
        /// </summary>
        public int ImportBulkERPOfSQL(DataTable pagos, string tipo)
        {
            var book = new CLS_BookDataset(BookName, "1 = 0");
            foreach (DataRow pago in pagos.Rows)
            {
                DataRow row = book.HeaderTable.NewRow();
                foreach (DataColumn column in pagos.Columns)
                    if (book.HeaderTable.Columns.Contains(column.ColumnName) && column.ColumnName != "NUM_DOC")
                        row[column.ColumnName] = pago[column];
                row["Tipo"] = tipo;
                book.HeaderTable.Rows.Add(row);
            }
            book.Update();
            for (int i = 0; i < pagos.Rows.Count; i++)
                pagos.Rows[i]["NUM_DOC"] = book.HeaderTable.Rows[i]["NUM_DOC"];
            CallBack?.FireEvent(new CLS_BackgroundResponseInfo { StepCustom = "REFRESHSOURCE", TableValue = pagos });
            return pagos.Rows.Count;
        }
    }
}
