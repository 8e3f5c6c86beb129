using System;
using System.Data;
using System.Linq;
using LORVAVEX.MINETRA.Satelites.AuditaNET.Core.EntityObjects;
using LORVAVEX.MINETRA.Satelites.Guardata.Core.BusinessLayer;
using LORVAVEX.MINETRA.Satelites.Guardata.Core.EntityObjects;
using LORVAVEX.PROCNASA.DataAccess;

namespace LORVAVEX.MINETRA.Satelites.AuditaNET.Core.BusinessLayer
{
    /// <summary>
    /// The CFDI imported from the SAT, book gMaestraSAT; also reads the payments table of the
    /// ERP's database (columns Id, Procesado and those of the payments layout).
    /// </summary>
    public class CLS_gMaestraSAT_BAL : CLS_gMaestraBAL
    {
        protected override string BookName
        {
            get { return "gMaestraSAT"; }
        }

        protected override CLS_gMaestraInfo.FieldNames Fields
        {
            get { return new CLS_gMaestraSATFieldNames(); }
        }

        /// <summary>The CFDI text of the UUID, or null.</summary>
        public string GetXML(string uuid)
        {
            return GetGenericXML(uuid);
        }

        /// <summary>The record of the UUID, or null; a connection string, when given, names the database to read.</summary>
        public CLS_gMaestraInfo GetEntityObjectByUUID(string uuid, string connectionString)
        {
            if (!string.IsNullOrEmpty(connectionString))
                ConnectionString = connectionString;
            return GetEntityObjectsByUUID(uuid, new CLS_gMaestraSATFieldNames());
        }

        /// <summary>The record of the UUID read with those field names, or null.</summary>
        public CLS_gMaestraInfo GetEntityObjectsByUUID(string uuid, CLS_gMaestraSATFieldNames fieldNames)
        {
            DataTable records = Records(string.Format("[{0}] = @p0", fieldNames.UUID), uuid);
            return records.Rows.Count == 0 ? null : GetEntityObjects(records.Rows[0], fieldNames);
        }

        /// <summary>Gives the unclassified products their SAT codes; not in the first commit.</summary>
        public bool SetCodesToProducts() => throw new NotImplementedException("Proceso no implementado. (En desarrollo...)");

        /// <summary>How many rows of the ERP's table meet the condition (an SQL condition over its columns).</summary>
        public int GetTotalCFDIExternalBD(string tableName, string condition, string connectionString)
        {
            return Convert.ToInt32(SqlHelper.ExecuteScalar(string.Format("SELECT COUNT(*) FROM {0} WHERE {1}", tableName, condition), connectionString));
        }

        /// <summary>The rows of the ERP's table that meet the condition (which may end in an ORDER BY).</summary>
        public DataTable GetImportPagosSQL(string tableName, string condition, string connectionString)
        {
            return SqlHelper.ExecuteDatatable(string.Format("SELECT * FROM {0} WHERE {1}", tableName, condition), connectionString);
        }

        /// <summary>Marks the ERP's rows of the listed Ids ("5,7,9") as processed (Procesado = 1).</summary>
        public void UpdatePagosExterno(string tableName, string ids, string connectionString)
        {
            object[] values = ids.Split(',').Select(id => (object)int.Parse(id.Trim())).ToArray();
            string list = string.Join(", ", values.Select((v, i) => "@p" + i));
            SqlHelper.ExecuteNonQuery(string.Format("UPDATE {0} SET Procesado = 1 WHERE Id IN ({1})", tableName, list), connectionString, values);
        }
    }
}
