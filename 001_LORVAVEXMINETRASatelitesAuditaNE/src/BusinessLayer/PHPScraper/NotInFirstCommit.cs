// Classes of this namespace that AuditaNET's option table (002_…/src/Classes/CLS_Execute*.cs)
// reaches but whose code the first commit does not hold: only the members the option table uses;
// a process throws "Proceso no implementado. (En desarrollo...)".
using System;

namespace LORVAVEX.MINETRA.Satelites.AuditaNET.Core.BusinessLayer.PHPScraper
{
    public class CLS_PHPScraper_BAL
    {
        public bool VerifyIfPhpAndScriptsExist() => throw new NotImplementedException("Proceso no implementado. (En desarrollo...)");
        public string DownloadZipResource(string folder) => throw new NotImplementedException("Proceso no implementado. (En desarrollo...)");
        public void DescompressZip(string zipPath, string folder) => throw new NotImplementedException("Proceso no implementado. (En desarrollo...)");
    }
}
