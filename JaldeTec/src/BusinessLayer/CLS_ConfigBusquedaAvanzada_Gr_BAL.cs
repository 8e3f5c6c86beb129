using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using LORVAVEX.MINETRA.CoreFoundation.Common.DataLayer;
using LORVAVEX.MINETRA.CoreFoundation.eBOOK.DataLayer;
using LORVAVEX.MINETRA.Satelites.JaldeTec.EntityObjects;
using LORVAVEX.PROCNASA;

namespace LORVAVEX.MINETRA.Satelites.JaldeTec.BusinessLayer
{
    /// <summary>The catalogue of RFCs and company names (book ConfigBusquedaAvanzada_Gr).</summary>
    public class CLS_ConfigBusquedaAvanzada_Gr_BAL
    {
        public const string BookName = "ConfigBusquedaAvanzada_Gr";

        public string ConnectionString { get; set; } = GLOBAL.CONFIG.SystemConnectionString;

        private string HeaderTableName
        {
            get { return new CLS_MAESTRA { ConnectionString = ConnectionString }.GetHeaderTableName(BookName); }
        }

        /// <summary>The live records (NUM_DOC, RFC, RAZONSOCIAL), by RFC.</summary>
        public DataTable GetDTRFCS()
        {
            return LORVAVEX.PROCNASA.DataAccess.SqlHelper.ExecuteDatatable(string.Format("SELECT NUM_DOC, RFC, RAZONSOCIAL FROM [{0}] WHERE NUM_DOC > 0 ORDER BY RFC", HeaderTableName), ConnectionString);
        }

        /// <summary>Inserts the record when its Id is 0, else overwrites record Id; returns its NUM_DOC.</summary>
        public int Save(CLS_ConfigBusquedaAvanzada_Gr_Info info)
        {
            var values = new List<CLS_FieldValues> { new CLS_FieldValues("RFC", info.RFC), new CLS_FieldValues("RAZONSOCIAL", info.RAZONSOCIAL) };
            return info.Id == 0 ? Functions.InsertinBook(BookName, values, null, ConnectionString) : Functions.UpdateinBook(BookName, values, null, info.Id, ConnectionString);
        }

        /// <summary>Soft-deletes record Id (its NUM_DOC is negated).</summary>
        public void Delete(int Id)
        {
            using (var connection = new SqlConnection(ConnectionString))
            using (var command = new SqlCommand(string.Format("UPDATE [{0}] SET NUM_DOC = -NUM_DOC WHERE NUM_DOC = @Id", HeaderTableName), connection))
            {
                command.Parameters.AddWithValue("@Id", Id);
                connection.Open();
                command.ExecuteNonQuery();
            }
        }
    }
}
