// Classes of this namespace that AuditaNET's option table (AuditaNET.WinForms/src/Classes/CLS_Execute*.cs)
// reaches but whose code the first commit does not hold: only the members the option table uses;
// a process throws "Proceso no implementado. (En desarrollo...)".
using System;
using DevExpress.XtraSplashScreen;
using LORVAVEX.MINETRA.Satelites.AuditaNET.Core.EntityObjects.SATProcess;

namespace LORVAVEX.MINETRA.Satelites.AuditaNET.Core.BusinessLayer.SATProcess
{
    public class CLS_SATProcess
    {
        public static CLS_SATProcess_Info CurrentSettings { get; set; }
        public static bool IsAutoImport { get; set; }
    }
    public class CLS_SATProcess_BAL
    {
        public SplashScreenManager LoadingSplash { get; set; }
        public void ValidarXMLSAT(int anio, int mes) => throw new NotImplementedException("Proceso no implementado. (En desarrollo...)");
    }
    public class CLS_ImportarCFDISAT
    {
        public void test_bulk(string path) => throw new NotImplementedException("Proceso no implementado. (En desarrollo...)");
        public void test_overwrite(string path) => throw new NotImplementedException("Proceso no implementado. (En desarrollo...)");
    }
    public class CLS_DownloadCFDIs { public CLS_DownloadCFDIs(int idSolicitud) => throw new NotImplementedException("Proceso no implementado. (En desarrollo...)"); }
}
