using System.Data;
using LORVAVEX.MINETRA.CoreFoundation.eBOOK.DataLayer;
using LORVAVEX.PROCNASA;
using LORVAVEX.PROCNASA.DataAccess;

namespace LORVAVEX.MINETRA.CoreFoundation.eBOOK.BusinessLayer.InternalBooks
{
    /// <summary>The months, internal book Meses (NumeroMes, NombreMes).</summary>
    public class CLS_MesesBAL
    {
        public const string BookName = "Meses";

        public string ConnectionString { get; set; }

        public CLS_MesesBAL()
        {
            ConnectionString = GLOBAL.CONFIG.SystemConnectionString;
        }

        /// <summary>The months in their order: NumeroMes and NombreMes.</summary>
        public DataTable GetSimpleHelpTable()
        {
            string header = new CLS_MAESTRA { ConnectionString = ConnectionString }.GetHeaderTableName(BookName);
            return string.IsNullOrEmpty(header) ? new DataTable()
                : SqlHelper.ExecuteDatatable(string.Format("SELECT NumeroMes, NombreMes FROM [{0}] WHERE NUM_DOC > 0 ORDER BY NumeroMes", header), ConnectionString);
        }
    }
}
