using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using DevExpress.XtraSplashScreen;
using LORVAVEX.MINETRA.CoreFoundation.Chk_Net.BusinessLayer;
using LORVAVEX.MINETRA.CoreFoundation.CHK_NET.EntityObjects;
using LORVAVEX.MINETRA.CoreFoundation.eBook.BusinessLayer.DefaultBooks;
using LORVAVEX.MINETRA.CoreFoundation.eBook.EntityObjects.DefaultBooks;
using LORVAVEX.MINETRA.Satelites.AuditaNET.Core.EntityObjects.ERP;
using LORVAVEX.MINETRA.Satelites.Guardata.WinForms;
using LORVAVEX.PROCNASA.BackgroundTask;
using LORVAVEX.PROCNASA.DataAccess;

namespace LORVAVEX.MINETRA.Satelites.AuditaNET.Core.BusinessLayer.ERP
{
    /// <summary>
    /// The ERP's payments as AuditaNET imports them: dtLayoutPagos holds them in the payments
    /// layout (one row per paid invoice); in multi-company mode dtEmpresas holds each company's
    /// RFC and project (from Projects.sys).
    /// </summary>
    public class CLS_PagosERP
    {
        /// <summary>The columns of the payments layout (a column without type is text).</summary>
        public static readonly string[] LayoutColumns =
        {
            "No:int", "Version", "RFCEmisor", "OrigenComprobante", "TipoComprobante", "NoDocumentoPago", "SeriePago", "FolioPago", "UUIDPago",
            "ClaveProveedor", "RFCProveedor", "RazonSocialProveedor", "FechaPago", "FormaPago", "Moneda", "TipoCambio:double", "MontoPago:double",
            "FechaRegistro", "SerieFactura", "FolioFactura", "UUIDFactura", "FechaFacturacion", "MonedaDR", "TipoCambioDR:double", "Parcialidad",
            "ImporteFactura:double", "ImportePagado:double", "SaldoFactura:double", "Departamento", "ReferenciaERP", "NombreArchivoOrigen",
            "HasError:bool", "Observaciones", "NUM_DOC:int", "MetodoPago", "Comentarios"
        };

        public bool EsMultiempresa { get; set; }
        public CLS_ConfigERPInfo ConfigInfo { get; set; }
        public CLS_CompaniaInfo CompanyInfo { get; set; }
        public CLS_BackgroundCallBack CallBack { get; set; }
        public DataTable dtLayoutPagos { get; set; }
        public DataTable dtEmpresas { get; set; }
        /// <summary>The wait form of the global payments report (CreateFileCsv), which the first commit does not hold.</summary>
        public SplashScreenManager LoadingSplash { get; set; }
        public void CreateFileCsv(string tipo, string fecha) => throw new NotImplementedException("Proceso no implementado. (En desarrollo...)");

        /// <summary>
        /// Puts the ERP table's rows into the payments layout, each layout column from the ERP
        /// column of the same name (numbered from 1 in No); in multi-company mode, also reads the
        /// companies of the projects.
        /// </summary>
        public void CreateRowSQL(DataTable pagos)
        {
            var layout = new DataTable("Pagos");
            foreach (string column in LayoutColumns)
            {
                string[] parts = column.Split(':');
                Type type = parts.Length == 1 ? typeof(string) : parts[1] == "int" ? typeof(int) : parts[1] == "double" ? typeof(double) : typeof(bool);
                layout.Columns.Add(parts[0], type);
            }
            foreach (DataRow pago in pagos.Rows)
            {
                DataRow row = layout.NewRow();
                foreach (DataColumn column in layout.Columns)
                    if (pagos.Columns.Contains(column.ColumnName) && column.ColumnName != "NUM_DOC" && pago[column.ColumnName] != DBNull.Value)
                        row[column] = column.DataType == typeof(string) ? Convert.ToString(pago[column.ColumnName]) : Convert.ChangeType(pago[column.ColumnName], column.DataType);
                row["No"] = layout.Rows.Count + 1;
                layout.Rows.Add(row);
            }
            dtLayoutPagos = layout;
            if (EsMultiempresa)
                dtEmpresas = GetEmpresas();
        }

        /// <summary>The company (RFC) of each project of Projects.sys whose database can be read.</summary>
        private static DataTable GetEmpresas()
        {
            var empresas = new DataTable("Empresas");
            empresas.Columns.Add("RFC");
            empresas.Columns.Add("Proyecto");
            foreach (CLS_ProjectInfo project in new CLS_Project().DeserializeProjects())
            {
                string connection = SqlHelper.BuildSQLConnectionString(project.EbookServer, project.EbookUser, project.EbookPassword, project.EbookDatabase);
                if (!SqlHelper.VerifyDatabaseConnection(connection))
                    continue;
                CLS_CompaniaInfo company = new CLS_CompaniaBAL { ConnectionString = connection }.GetCompaniaInfo();
                if (company != null)
                    empresas.Rows.Add(company.Rfc, project.Id.ToString());
            }
            return empresas;
        }

        /// <summary>Points the program (GLOBAL.CONFIG) at the project of that id.</summary>
        public void VerifySelectProject(string proyecto)
        {
            new CLS_BaseWinFormsExecute().VerifySelectProject(new List<string> { string.Format("[ProjectId={0}]", proyecto) });
        }

        /// <summary>Writes the payments whose complement was not issued, tab-separated, to PagosNoEmitidos_yyyyMMddHHmmss.txt in the program's folder.</summary>
        public void CreateTXTPagosERPNoEmitidos(DataTable pagos)
        {
            string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, string.Format("PagosNoEmitidos_{0:yyyyMMddHHmmss}.txt", DateTime.Now));
            var lines = new List<string> { string.Join("\t", pagos.Columns.Cast<DataColumn>().Select(c => c.ColumnName)) };
            lines.AddRange(pagos.Rows.Cast<DataRow>().Select(r => string.Join("\t", r.ItemArray.Select(Convert.ToString))));
            File.WriteAllLines(path, lines);
        }
    }
}
