using System;
using System.Data;
using System.Linq;
using LORVAVEX.MINETRA.CoreFoundation.eBOOK.DataLayer;
using LORVAVEX.MINETRA.Satelites.Guardata.Core.EntityObjects;
using LORVAVEX.PROCNASA;

namespace LORVAVEX.MINETRA.Satelites.Guardata.Core.BusinessLayer
{
    /// <summary>Guardata's general settings, the newest record of book ConfiguracionGeneral.</summary>
    public class CLS_GeneralConfigBAL
    {
        public const string BookName = "ConfiguracionGeneral";

        /// <summary>The settings; empty ones when none were saved.</summary>
        public CLS_GeneralConfigInfo GetGeneralConfig()
        {
            DataTable records = new CLS_MAESTRA { ConnectionString = GLOBAL.CONFIG.SystemConnectionString }.GetRecords(BookName, null);
            DataRow r = records?.Rows.Cast<DataRow>().LastOrDefault();
            if (r == null)
                return new CLS_GeneralConfigInfo();
            Func<string, bool> b = c => r[c] != DBNull.Value && Convert.ToBoolean(r[c]);
            return new CLS_GeneralConfigInfo
            {
                IDProyEspirit = r["IDProyEspirit"].ToString(), ExportNameFormat = r["ExportNameFormat"].ToString(), ImportarEspirit = b("ImportarEspirit"),
                MostrarImpuestos = b("MostrarImpuestos"), MostrarImpuestosDet = b("MostrarImpuestosDet"), MostrarImpuestosSum = b("MostrarImpuestosSum"),
                TipoMigracion = r["TipoMigracion"] == DBNull.Value ? 0 : Convert.ToInt32(r["TipoMigracion"])
            };
        }
    }
}
