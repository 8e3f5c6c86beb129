using System.Data;
using System.Linq;
using LORVAVEX.MINETRA.Satelites.AuditaNET.Core.DataLayer;
using LORVAVEX.MINETRA.Satelites.AuditaNET.Core.DataLayer.Articulo69;
using LORVAVEX.MINETRA.Satelites.AuditaNET.Core.EntityObjects;

namespace LORVAVEX.MINETRA.Satelites.AuditaNET.Core.BusinessLayer
{
    /// <summary>
    /// The status of each company of a multi-company installation: one summary row per company
    /// (its RFC and name, mail, e.firma and the last activity of each module) and, per module, the
    /// counts by month; and the central store where the report keeps them. A module whose book is
    /// not in the company's database reads MODULO SIN USO; the vault (Guardata), CancelaNET and
    /// ContaNET keep their data outside AuditaNET, so they always do.
    /// </summary>
    public class CLS_EstatusProyectos_BAL
    {
        private readonly CLS_EstatusProyectos_DAL DAL = new CLS_EstatusProyectos_DAL();

        /// <summary>The summary row of the company whose eBook and Estuder databases are given.</summary>
        public DataTable Resumen(string ebookDatabase, string estuderDatabase)
        {
            string ebook = DAL.Connection(ebookDatabase);
            var table = new DataTable("Resumen");
            foreach (string column in new[] { "BD", "BDNAME", "BDNAME1", "RFC", "RAZONSOCIAL", "CORREO", "FIELVigencia", "CSDVigencia", "AUDITANET", "GUARDATA",
                "ARTICULO69", "ARTICULO69B", "CANCELANET", "CONTANET", "PagosErpProveedor", "PagosErpCliente" })
                table.Columns.Add(column);

            DataRow company = DAL.BookQuery(ebook, "Compania", "SELECT Rfc, RazonSocial FROM [{0}] WHERE NUM_DOC > 0 ORDER BY NUM_DOC DESC").Rows.Cast<DataRow>().FirstOrDefault();
            bool mail = DAL.Query(DAL.Connection(estuderDatabase), "SELECT COUNT(*) FROM EstuderConfiguracion WHERE SmtpServer <> ''").Rows[0][0].ToString() != "0";
            CLS_FielTemporalInfo fiel = new CLS_FielTemporal_DAL(ebook).GetFIEL();

            table.Rows.Add(ebookDatabase, ebookDatabase, estuderDatabase,
                company == null ? "" : company["Rfc"].ToString(), company == null ? "" : company["RazonSocial"].ToString(),
                mail ? "CONFIGURADO" : "SIN CONFIGURAR",
                fiel == null ? "SIN FIEL" : fiel.ValidoHasta?.ToString("yyyy-MM-dd") ?? "",
                "SIN SELLO DIGITAL",
                DAL.LastDate(ebook, "gMaestraSAT", "FechaFacturacionSAT"),
                CLS_EstatusProyectos_DAL.SinUso,
                DAL.LastDate(ebook, CLS_Articulo69_DAL.Books[0], "FechaVerificacion"),
                DAL.LastDate(ebook, CLS_Articulo69_DAL.Books[1], "FechaVerificacion"),
                CLS_EstatusProyectos_DAL.SinUso,
                CLS_EstatusProyectos_DAL.SinUso,
                DAL.LastDate(ebook, "PagosERP", "FechaRegistro", "Tipo = @p0", "P"),
                DAL.LastDate(ebook, "PagosERP", "FechaRegistro", "Tipo = @p0", "C"));
            return table;
        }

        /// <summary>The company's CFDI imported from the SAT, counted by year, month, status, origin and kind.</summary>
        public DataTable ResumenAud(string ebookDatabase)
        {
            return DAL.BookQuery(DAL.Connection(ebookDatabase), "gMaestraSAT",
                "SELECT @p0 AS Empresa, YEAR(FechaFacturacionSAT) AS ANIO, MONTH(FechaFacturacionSAT) AS MES, " +
                "CASE WHEN ISNULL(CanceladoSAT, 0) = 1 THEN 'Cancelado' ELSE 'Vigente' END AS Estatus, COUNT(*) AS CANTIDAD, " +
                "OrigenSAT AS ORIGENSAT, TipoComprobanteSAT AS TIPOCOMPROBANTESAT FROM [{0}] WHERE NUM_DOC > 0 " +
                "GROUP BY YEAR(FechaFacturacionSAT), MONTH(FechaFacturacionSAT), CASE WHEN ISNULL(CanceladoSAT, 0) = 1 THEN 'Cancelado' ELSE 'Vigente' END, OrigenSAT, TipoComprobanteSAT",
                ebookDatabase);
        }

        /// <summary>The vault's CFDI; the vault keeps them outside AuditaNET, so there are none here.</summary>
        public DataTable ResumenGuardata(string ebookDatabase) => new DataTable();

        /// <summary>The ERP payments to suppliers, counted by month and by what the SAT holds of them (SEMAFORO).</summary>
        public DataTable ResumenProveedores(string ebookDatabase) => Pagos(ebookDatabase, "P");

        /// <summary>The ERP payments of clients, counted by month and by what the SAT holds of them (SEMAFORO).</summary>
        public DataTable ResumenClientes(string ebookDatabase) => Pagos(ebookDatabase, "C");

        /// <summary>CancelaNET's cancellation requests; kept outside AuditaNET, so there are none here.</summary>
        public DataTable ResumenCanc(string ebookDatabase) => new DataTable();

        /// <summary>ContaNET's journal entries; kept outside AuditaNET, so there are none here.</summary>
        public DataTable ResumenPolizas(string ebookDatabase) => new DataTable();

        private DataTable Pagos(string ebookDatabase, string tipo)
        {
            string ebook = DAL.Connection(ebookDatabase);
            DataRow company = DAL.BookQuery(ebook, "Compania", "SELECT Rfc FROM [{0}] WHERE NUM_DOC > 0 ORDER BY NUM_DOC DESC").Rows.Cast<DataRow>().FirstOrDefault();
            return DAL.BookQuery(ebook, "PagosERP",
                "SELECT @p0 AS RFCEMPRESA, YEAR(FechaPago) AS ANIO, MONTH(FechaPago) AS MES, COUNT(*) AS CANTIDAD, ISNULL(ExisteSAT, 'SIN CONCILIAR') AS SEMAFORO " +
                "FROM [{0}] WHERE NUM_DOC > 0 AND Tipo = @p1 GROUP BY YEAR(FechaPago), MONTH(FechaPago), ISNULL(ExisteSAT, 'SIN CONCILIAR')",
                company == null ? ebookDatabase : company["Rfc"].ToString(), tipo);
        }

        /// <summary>Whether the central store exists in the project's database.</summary>
        public bool existConsolidado()
        {
            return DAL.ExistTable("ESTATUSPROYECTOSGENERAL");
        }

        /// <summary>Replaces what the central store's table holds with these rows.</summary>
        public void insertBulk(DataTable data, string table)
        {
            DAL.ReplaceTable(data, table);
        }

        /// <summary>What the central store's table holds.</summary>
        public DataTable ResumenConsolidado(string table)
        {
            return DAL.ReadTable(table);
        }
    }
}
