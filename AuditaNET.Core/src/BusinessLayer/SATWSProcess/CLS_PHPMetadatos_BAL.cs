using System.Data;
using System.IO;
using System.Linq;
using LORVAVEX.MINETRA.Satelites.AuditaNET.Core.DataLayer.SATWSProcess;

namespace LORVAVEX.MINETRA.Satelites.AuditaNET.Core.BusinessLayer.SATWSProcess
{
    /// <summary>
    /// The metadata the portal scraper leaves in metadata*.txt (the SAT's layout: one CFDI a line,
    /// fields separated by '~', the first line naming them), imported into book gPHPMetadatosSAT.
    /// </summary>
    public class CLS_PHPMetadatos_BAL
    {
        private readonly CLS_Metadatos_DAL DAL;

        /// <summary>The rows of the last file read.</summary>
        public DataTable TablaTemporal { get; private set; } = new DataTable();

        public CLS_PHPMetadatos_BAL(string connectionString)
        {
            DAL = new CLS_Metadatos_DAL("gPHPMetadatosSAT", connectionString);
        }

        public DataTable FileToTable(string path)
        {
            string[] lines = File.ReadAllLines(path).Where(l => l.Trim().Length > 0).ToArray();
            TablaTemporal = new DataTable("Metadatos");
            foreach (string name in lines[0].Split('~'))
                TablaTemporal.Columns.Add(name.Trim());
            foreach (string line in lines.Skip(1))
                TablaTemporal.Rows.Add(line.Split('~').Take(TablaTemporal.Columns.Count).Select(v => (object)v.Trim()).ToArray());
            return TablaTemporal;
        }

        /// <summary>Adds the rows whose UUID the book does not hold yet.</summary>
        public void ImportMetadata(DataTable metadatos) => DAL.Import(metadatos);
    }
}
