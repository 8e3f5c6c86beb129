using System;
using System.Collections.Generic;
using LORVAVEX.MINETRA.Satelites.Guardata.WinForms;

namespace LORVAVEX.MINETRA.Satelites.AuditaNET.WinForms.Classes
{
    /// <summary>
    /// The processes that Options names (ANAA, ANAE, ANAQ, ANAQ2, EXPORTLINEAL, DownloadLN, CHKAUTO,
    /// COMP_IMP_MISATIX, ANE99, ANRG) but whose code no part of the first commit holds.
    /// </summary>
    public partial class CLS_Execute : CLS_BaseWinFormsExecute
    {
        private void performBrwoser() => throw new NotImplementedException("Proceso no implementado. (En desarrollo...)");

        private void PerformBookVerification(List<string> ParameterList) => throw new NotImplementedException("Proceso no implementado. (En desarrollo...)");

        private void perform500Plus() => throw new NotImplementedException("Proceso no implementado. (En desarrollo...)");

        private void perform500PlusFechas(string p0, string p1, string p2, string p3, string p4, string p5, string p6) => throw new NotImplementedException("Proceso no implementado. (En desarrollo...)");

        private void ExportLineal(List<string> ParameterList) => throw new NotImplementedException("Proceso no implementado. (En desarrollo...)");

        private void perfomDescargarListasNegras() => throw new NotImplementedException("Proceso no implementado. (En desarrollo...)");

        private void ChkAuto() => throw new NotImplementedException("Proceso no implementado. (En desarrollo...)");

        private void performComprobantesImportados_misatix(List<string> ParameterList) => throw new NotImplementedException("Proceso no implementado. (En desarrollo...)");

        private void performMetadatosvsDescargadosMultiempresa(List<string> ParameterList) => throw new NotImplementedException("Proceso no implementado. (En desarrollo...)");

        private void performAnalysisMetadataWS(List<string> ParameterList) => throw new NotImplementedException("Proceso no implementado. (En desarrollo...)");
    }
}
