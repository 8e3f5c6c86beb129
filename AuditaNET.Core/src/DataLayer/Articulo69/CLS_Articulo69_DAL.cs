using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using LORVAVEX.MINETRA.CoreFoundation.Common.DataLayer;
using LORVAVEX.MINETRA.CoreFoundation.eBOOK.DataLayer;
using LORVAVEX.PROCNASA;
using LORVAVEX.PROCNASA.DataAccess;

namespace LORVAVEX.MINETRA.Satelites.AuditaNET.Core.DataLayer.Articulo69
{
    /// <summary>
    /// The company's clients and suppliers found in a list of the SAT, one book per list
    /// (Articulo69, Articulo69B): the RFC, what the list says of it, its origin, the investigation
    /// status the user gives it and when it was last verified (FechaVerificacion).
    /// </summary>
    public class CLS_Articulo69_DAL
    {
        public static readonly string[] Books = { "Articulo69", "Articulo69B" };

        public string ConnectionString { get; set; }
        private readonly string BookName;

        public CLS_Articulo69_DAL(string bookName)
        {
            BookName = bookName;
            ConnectionString = GLOBAL.CONFIG.SystemConnectionString;
        }

        private string Header()
        {
            string header = new CLS_MAESTRA { ConnectionString = ConnectionString }.GetHeaderTableName(BookName);
            if (string.IsNullOrEmpty(header))
                throw new Exception(string.Format("No existe el libro [{0}]", BookName));
            return header;
        }

        /// <summary>The live records whose column takes one of the values (all when values is null), ID = NUM_DOC first.</summary>
        public DataTable Select(string column, IList<object> values)
        {
            string condition = values == null ? "" : string.Format(" AND [{0}] IN ({1})", column, values.Count == 0 ? "NULL" : string.Join(", ", values.Select((v, i) => "@p" + i)));
            return SqlHelper.Query(string.Format("SELECT NUM_DOC AS ID, * FROM [{0}] WHERE NUM_DOC > 0{1} ORDER BY RFC", Header(), condition), ConnectionString, values?.ToArray() ?? new object[0]);
        }

        /// <summary>Soft-deletes the live records of the RFC.</summary>
        public void DeleteByRFC(string rfc)
        {
            SqlHelper.ExecuteNonQuery(string.Format("UPDATE [{0}] SET NUM_DOC = -NUM_DOC WHERE NUM_DOC > 0 AND RFC = @p0", Header()), ConnectionString, new object[] { rfc });
        }

        /// <summary>Writes the row's fields that the book has (and the verification time): a new record when id is 0, else record id.</summary>
        public void Save(DataRow row, int id)
        {
            var header = SqlHelper.Query(string.Format("SELECT * FROM [{0}] WHERE 1 = 0", Header()), ConnectionString).Columns;
            List<CLS_FieldValues> values = row.Table.Columns.Cast<DataColumn>()
                .Where(c => c.ColumnName != "ID" && header.Contains(c.ColumnName) && !row.IsNull(c))
                .Select(c => new CLS_FieldValues(c.ColumnName, Convert.ToString(row[c]), Kind(header[c.ColumnName].DataType))).ToList();
            values.Add(new CLS_FieldValues("FechaVerificacion", DateTime.Now.ToString(), ModEnums.FieldType.e_datetime));
            if (id == 0)
                Functions.InsertinBook(BookName, values, null, ConnectionString);
            else
                Functions.UpdateinBook(BookName, values, null, id, ConnectionString);
        }

        private static ModEnums.FieldType Kind(Type type)
        {
            return type == typeof(DateTime) ? ModEnums.FieldType.e_datetime : type == typeof(bool) ? ModEnums.FieldType.Boolean
                : type == typeof(string) ? ModEnums.FieldType.text : ModEnums.FieldType.e_decimal;
        }

        /// <summary>Sets the investigation status of the records of those ids.</summary>
        public void SetEstatus(IList<object> ids, string estatus)
        {
            object[] values = new object[] { estatus }.Concat(ids).ToArray();
            SqlHelper.ExecuteNonQuery(string.Format("UPDATE [{0}] SET EstatusInvestigacion = @p0 WHERE NUM_DOC IN ({1})", Header(), string.Join(", ", ids.Select((v, i) => "@p" + (i + 1)))), ConnectionString, values);
        }
    
        /// <summary>
        /// The CFDI of gMaestraSAT whose other party is in this list: a supplier's as issuer, a
        /// client's as receiver; origin 0 both, 1 suppliers, 2 clients; cancelled ones only when asked.
        /// </summary>
        public DataTable RelatedInvoices(int origen, bool conCancelados)
        {
            string sql = "SELECT CASE WHEN g.OrigenSAT = 'Proveedores' THEN g.RFCEmisorSAT ELSE g.RFCReceptorSAT END AS RFC, g.UUIDSAT, g.FolioSAT, g.FechaFacturacionSAT, " +
                "g.OrigenSAT, g.TipoComprobanteSAT, g.TotalSAT FROM gMaestraSAT g WHERE g.NUM_DOC > 0 " +
                "AND ((g.OrigenSAT = 'Proveedores' AND g.RFCEmisorSAT IN (SELECT RFC FROM [{0}] WHERE NUM_DOC > 0)) OR (g.OrigenSAT = 'Clientes' AND g.RFCReceptorSAT IN (SELECT RFC FROM [{0}] WHERE NUM_DOC > 0))) " +
                "AND (@p0 = 0 OR g.OrigenSAT = @p1) AND (@p2 = 1 OR ISNULL(g.CanceladoSAT, 0) = 0) ORDER BY g.FechaFacturacionSAT";
            return SqlHelper.Query(string.Format(sql, Header()), ConnectionString, origen, origen == 2 ? "Clientes" : "Proveedores", conCancelados ? 1 : 0);
        }

        /// <summary>The RFCs of the company's suppliers (issuers of what it received) and clients (receivers of what it issued) in gMaestraSAT, with their origin.</summary>
        public static DataTable Partners(string connectionString)
        {
            return SqlHelper.Query("SELECT DISTINCT RFCEmisorSAT AS RFC, OrigenSAT AS Origen FROM gMaestraSAT WHERE NUM_DOC > 0 AND OrigenSAT = 'Proveedores' " +
                "UNION SELECT DISTINCT RFCReceptorSAT AS RFC, OrigenSAT AS Origen FROM gMaestraSAT WHERE NUM_DOC > 0 AND OrigenSAT = 'Clientes' ORDER BY RFC", connectionString);
        }
    }
}
