using System;
using System.IO;
using System.IO.Compression;

namespace LORVAVEX.MINETRA.Satelites.AuditaNET.Core.BusinessLayer.PHPScraper
{
    /// <summary>
    /// The resources of the SAT portal scraper that the reconciliation screen (xANC720010) runs:
    /// its scripts folder in the current directory, where the screen also keeps its session cookies.
    /// </summary>
    public class CLS_PHPScraper_BAL
    {
        public const string ScriptsFolder = "scripts";

        /// <summary>True when the scraper's scripts are in the current directory.</summary>
        public bool VerifyIfPhpAndScriptsExist()
        {
            return Directory.Exists(Path.Combine(Environment.CurrentDirectory, ScriptsFolder));
        }

        /// <summary>Downloads the scraper's zip into the folder; its address is not in the first commit.</summary>
        public string DownloadZipResource(string folder) => throw new NotImplementedException("Proceso no implementado. (En desarrollo...)");

        /// <summary>Extracts the zip into the folder, replacing the files it already holds.</summary>
        public void DescompressZip(string zipPath, string folder)
        {
            using (ZipArchive zip = ZipFile.OpenRead(zipPath))
                foreach (ZipArchiveEntry entry in zip.Entries)
                {
                    string target = Path.Combine(folder, entry.FullName);
                    Directory.CreateDirectory(Path.GetDirectoryName(target));
                    if (!string.IsNullOrEmpty(entry.Name))
                        entry.ExtractToFile(target, true);
                }
        }
    }
}
