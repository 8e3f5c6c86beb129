using System;
using System.Data;
using System.IO;
using LORVAVEX.MINETRA.CoreFoundation.eBOOK.DataLayer;
using LORVAVEX.MINETRA.CoreFoundation.eBook.EntityObjects;
using LORVAVEX.PROCNASA;

namespace LORVAVEX.MINETRA.CoreFoundation.eBook.BusinessLayer
{
    /// <summary>
    /// The report catalogue, book Reportes: each report's name (Nombre), file name (Archivo) and
    /// the file itself in Base64 (Contenido).
    /// </summary>
    public class CLS_ReportBAL
    {
        public const string BookName = "Reportes";

        private readonly CLS_MAESTRA maestra = new CLS_MAESTRA { ConnectionString = GLOBAL.CONFIG.SystemConnectionString };

        /// <summary>The report of that name, or null.</summary>
        public CLS_ReportInfo GetReport(string name)
        {
            DataTable records = maestra.GetRecords(BookName, "Nombre = @p0", name);
            if (records == null || records.Rows.Count == 0)
                return null;
            DataRow row = records.Rows[0];
            return new CLS_ReportInfo { Id = Convert.ToInt32(row["NUM_DOC"]), Nombre = row["Nombre"].ToString(), Archivo = row["Archivo"].ToString() };
        }

        /// <summary>Writes the report's file into the folder, when it is not there yet, and returns its path.</summary>
        public string GetRPTFilePath(string folder, int id)
        {
            DataTable records = maestra.GetRecords(BookName, "NUM_DOC = @p0", id);
            if (records == null || records.Rows.Count == 0)
                throw new Exception(string.Format("No se ha encontrado el reporte [{0}].", id));
            Directory.CreateDirectory(folder);
            string path = Path.Combine(folder, records.Rows[0]["Archivo"].ToString());
            if (!File.Exists(path))
                File.WriteAllBytes(path, Convert.FromBase64String(records.Rows[0]["Contenido"].ToString()));
            return path;
        }
    }
}
