using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Xml.Linq;
using LORVAVEX.MINETRA.CoreFoundation.eBOOK.DataLayer;
using LORVAVEX.MINETRA.Satelites.AuditaNET.Core.BackgroundTask2;
using LORVAVEX.PROCNASA;
using LORVAVEX.PROCNASA.DataAccess;

namespace LORVAVEX.MINETRA.Satelites.AuditaNET.Core.DataLayer.Declaracion
{
    /// <summary>
    /// The IVA of each CFDI, as the calculation stores it in IVA_DetalleCFDI (year, month, the
    /// CFDI, its origin, kind and aspect "a cargo"/"acreditable", the IVA at 16 and 8 percent and
    /// the IVA withheld); the grid layout of that detail (IVA_EstructuraDetalleCFDI); the stored
    /// dashboards (book Dashboards); and the export of the CFDI's XML.
    /// </summary>
    public class CLS_IVA_DAL
    {
        public enum ColumnBy { UUID, ID_MAESTRA }

        public string ConnectionString { get; set; }
        public int TimeoutQuery { get; set; } = 30;
        public CLS_BackgroundCallBack Callback { get; set; }

        public CLS_IVA_DAL()
        {
            ConnectionString = GLOBAL.CONFIG.SystemConnectionString;
        }

        public DataTable Query(string sql, params object[] values)
        {
            return SqlHelper.Query(sql, ConnectionString, values);
        }

        /// <summary>Soft-deletes the live records of a book.</summary>
        public void ClearBook(string bookName)
        {
            string header = new CLS_MAESTRA { ConnectionString = ConnectionString }.GetHeaderTableName(bookName);
            if (!string.IsNullOrEmpty(header))
                SqlHelper.ExecuteNonQuery(string.Format("UPDATE [{0}] SET NUM_DOC = -NUM_DOC WHERE NUM_DOC > 0", header), ConnectionString, new object[0]);
        }

        /// <summary>
        /// Recalculates the period: its stored rows are replaced by one per live, valid CFDI of
        /// gMaestraSAT issued in it (income, credit note with its sign turned, payment); what the
        /// company issued (Clientes) is IVA a cargo, what it received (Proveedores) acreditable.
        /// Returns the rows stored.
        /// </summary>
        public int Calculate(DateTime from, DateTime to)
        {
            var values = new object[] { from.Date, to.Date.AddDays(1) };
            SqlHelper.ExecuteNonQuery("DELETE FROM IVA_DetalleCFDI WHERE FECHA >= @p0 AND FECHA < @p1", ConnectionString, values);
            return SqlHelper.ExecuteNonQuery(
                "INSERT INTO IVA_DetalleCFDI (ANIO, MES, ID_MAESTRA, UUID, FECHA, RFC_EMISOR, RFC_RECEPTOR, CFDI_ORIGEN, CFDI_TIPO, CFDI_ASPECTO, IVA_IMPUESTO_16, IVA_IMPUESTO_8, IVA_RETENIDO) " +
                "SELECT YEAR(FechaFacturacionSAT), MONTH(FechaFacturacionSAT), NUM_DOC, UUIDSAT, FechaFacturacionSAT, RFCEmisorSAT, RFCReceptorSAT, OrigenSAT, LOWER(TipoComprobanteSAT), " +
                "CASE WHEN OrigenSAT = 'Clientes' THEN 'a cargo' ELSE 'acreditable' END, " +
                "(CASE WHEN LOWER(TipoComprobanteSAT) = 'egreso' THEN -1 ELSE 1 END) * (ISNULL(IvaSAT, 0) - ISNULL(Iva8SAT, 0)), " +
                "(CASE WHEN LOWER(TipoComprobanteSAT) = 'egreso' THEN -1 ELSE 1 END) * ISNULL(Iva8SAT, 0), " +
                "(CASE WHEN LOWER(TipoComprobanteSAT) = 'egreso' THEN -1 ELSE 1 END) * ISNULL(IvaRetenidoSAT, 0) " +
                "FROM gMaestraSAT WHERE NUM_DOC > 0 AND ISNULL(CanceladoSAT, 0) = 0 AND OrigenSAT IN ('Clientes', 'Proveedores') " +
                "AND LOWER(TipoComprobanteSAT) IN ('ingreso', 'egreso', 'pago') AND FechaFacturacionSAT >= @p0 AND FechaFacturacionSAT < @p1",
                ConnectionString, values);
        }

        /// <summary>The stored detail of the days from one date to another, both included.</summary>
        public DataTable GetDetailPerCFDI(DateTime from, DateTime to)
        {
            return Query("SELECT * FROM IVA_DetalleCFDI WHERE FECHA >= @p0 AND FECHA < @p1 ORDER BY FECHA, ID_MAESTRA", from.Date, to.Date.AddDays(1));
        }

        /// <summary>The dashboard stored under that name, as XML.</summary>
        public string GetDashboardXML(string name)
        {
            string header = new CLS_MAESTRA { ConnectionString = ConnectionString }.GetHeaderTableName("Dashboards");
            DataTable table = string.IsNullOrEmpty(header) ? new DataTable() : Query(string.Format("SELECT Xml FROM [{0}] WHERE NUM_DOC > 0 AND Nombre = @p0 ORDER BY NUM_DOC DESC", header), name);
            if (table.Rows.Count == 0)
                throw new Exception(string.Format("No existe el dashboard [{0}]", name));
            return table.Rows[0][0].ToString();
        }

        /// <summary>
        /// The dashboard with each old data source taken out, the new ones added, and every
        /// reference to an old component name pointed at its replacement.
        /// </summary>
        public string UpdateDashboardDataSources(string xml, List<ReplaceDataSource> replaces, List<XElement> dataSources)
        {
            XDocument dashboard = XDocument.Parse(xml);
            XElement sources = dashboard.Root.Element("DataSources");
            if (sources == null)
                dashboard.Root.Add(sources = new XElement("DataSources"));
            foreach (ReplaceDataSource replace in replaces)
            {
                sources.Elements().Where(e => (string)e.Attribute("ComponentName") == replace.OldDataSource).Remove();
                foreach (XAttribute attribute in dashboard.Descendants().Attributes().Where(a => a.Value == replace.OldDataSource).ToList())
                    attribute.Value = replace.NewDataSource;
            }
            sources.Add(dataSources);
            return dashboard.ToString();
        }

        /// <summary>
        /// Writes the XML of each listed CFDI (by UUID or by record) to the folder as &lt;UUID&gt;.xml,
        /// reporting each through the callback (LOADING, then DONE); CFDI without XML are reported and skipped.
        /// </summary>
        public Task ExportXML(List<string> keys, string folder, ColumnBy columnBy)
        {
            return Task.Run(() =>
            {
                string column = columnBy == ColumnBy.UUID ? "UUIDSAT" : "NUM_DOC";
                int written = 0;
                foreach (string key in keys)
                {
                    DataTable table = Query(string.Format("SELECT UUIDSAT, XMLSAT FROM gMaestraSAT WHERE NUM_DOC > 0 AND {0} = @p0", column), columnBy == ColumnBy.UUID ? (object)key : int.Parse(key));
                    DataRow row = table.Rows.Cast<DataRow>().FirstOrDefault(r => !r.IsNull("XMLSAT"));
                    if (row == null)
                    {
                        Callback?.FireEvent(new CLS_BackgroundResponseInfo { StepCustom = "LOADING", MssgGral = "Exportando XML", MssgDet = string.Format("Sin XML: {0}", key) });
                        continue;
                    }
                    File.WriteAllText(Path.Combine(folder, row["UUIDSAT"] + ".xml"), row["XMLSAT"].ToString());
                    written++;
                    Callback?.FireEvent(new CLS_BackgroundResponseInfo { StepCustom = "LOADING", MssgGral = "Exportando XML", MssgDet = string.Format("{0} de {1}", written, keys.Count) });
                }
                Callback?.FireEvent(new CLS_BackgroundResponseInfo { StepCustom = "DONE" });
            });
        }
    }
}
