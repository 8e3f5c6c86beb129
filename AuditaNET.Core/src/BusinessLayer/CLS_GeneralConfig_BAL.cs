using System;
using System.Data;
using System.Linq;
using LORVAVEX.MINETRA.CoreFoundation.eBOOK.DataLayer;
using LORVAVEX.MINETRA.Satelites.AuditaNET.Core.EntityObjects;
using LORVAVEX.PROCNASA;

namespace LORVAVEX.MINETRA.Satelites.AuditaNET.Core.BusinessLayer
{
    /// <summary>AuditaNET's general settings, the newest record of book ConfiguracionGeneralSAT.</summary>
    public class CLS_GeneralConfig_BAL
    {
        public const string BookName = "ConfiguracionGeneralSAT";

        /// <summary>The settings; empty ones when none were saved.</summary>
        public CLS_GeneralConfig_Info GetGeneralConfigInfo()
        {
            DataTable records = new CLS_MAESTRA { ConnectionString = GLOBAL.CONFIG.SystemConnectionString }.GetRecords(BookName, null);
            DataRow r = records?.Rows.Cast<DataRow>().LastOrDefault();
            if (r == null)
                return new CLS_GeneralConfig_Info();
            Func<string, bool> b = c => r[c] != DBNull.Value && Convert.ToBoolean(r[c]);
            return new CLS_GeneralConfig_Info
            {
                IDProyEspirit = r["IDProyEspirit"].ToString(), FormatOutputName = r["FormatOutputName"].ToString(), ImportarEspirit = b("ImportarEspirit"),
                MostrarImpuestos = b("MostrarImpuestos"), MostrarImpuestosDet = b("MostrarImpuestosDet"), MostrarImpuestosSum = b("MostrarImpuestosSum"),
                TipoMigracion = r["TipoMigracion"] == DBNull.Value ? 0 : Convert.ToInt32(r["TipoMigracion"]),
                VisualizarResumen = b("VisualizarResumen"), LimpiarBitacora = b("LimpiarBitacora"),
                DiasAntiguedad = r["DiasAntiguedad"] == DBNull.Value ? 0 : Convert.ToInt32(r["DiasAntiguedad"]), ImportErrorPath = r["ImportErrorPath"].ToString(),
                AutoImmportClient = b("AutoImmportClient"), AutoImmportSupplier = b("AutoImmportSupplier"), AutoImportSupplierProduct = b("AutoImportSupplierProduct"),
                AutoImmportProduct = b("AutoImmportProduct"), AutoImmportTrabajador = b("AutoImmportTrabajador"), AutoImportTrabajadorProduct = b("AutoImportTrabajadorProduct")
            };
        }
    }
}
