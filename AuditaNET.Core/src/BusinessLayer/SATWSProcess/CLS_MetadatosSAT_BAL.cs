using System.Data;
using LORVAVEX.MINETRA.Satelites.AuditaNET.Core.DataLayer.SATWSProcess;

namespace LORVAVEX.MINETRA.Satelites.AuditaNET.Core.BusinessLayer.SATWSProcess
{
    /// <summary>The metadata downloaded from the SAT's web service, imported into book gMetadatosSAT.</summary>
    public class CLS_MetadatosSAT_BAL
    {
        private readonly CLS_Metadatos_DAL DAL;

        public CLS_MetadatosSAT_BAL(string connectionString)
        {
            DAL = new CLS_Metadatos_DAL("gMetadatosSAT", connectionString);
        }

        /// <summary>Adds the rows whose UUID the book does not hold yet.</summary>
        public void ImportMetadata(DataTable metadatos) => DAL.Import(metadatos);
    }
}
