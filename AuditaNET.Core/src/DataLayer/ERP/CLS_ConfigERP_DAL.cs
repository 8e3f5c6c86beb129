using System;
using System.Data;
using System.Linq;
using LORVAVEX.MINETRA.CoreFoundation.eBOOK.DataLayer;
using LORVAVEX.MINETRA.Satelites.AuditaNET.Core.EntityObjects.ERP;
using LORVAVEX.PROCNASA.DataAccess;

namespace LORVAVEX.MINETRA.Satelites.AuditaNET.Core.DataLayer.ERP
{
    /// <summary>Books ConfigERP (the settings) and ConfigERPPlantillas (one row per notice template, in order).</summary>
    public class CLS_ConfigERP_DAL
    {
        public const string BookName = "ConfigERP";
        public const string BookNamePlantillas = "ConfigERPPlantillas";

        public string ConnectionString { get; set; }

        public CLS_ConfigERP_DAL()
        {
            ConnectionString = LORVAVEX.PROCNASA.GLOBAL.CONFIG.SystemConnectionString;
        }

        /// <summary>The newest settings record with its templates, or null when there is none.</summary>
        public CLS_ConfigERPInfo GetEntityObjectTopOne()
        {
            var maestra = new CLS_MAESTRA { ConnectionString = ConnectionString };
            string header = maestra.GetHeaderTableName(BookName);
            if (string.IsNullOrEmpty(header))
                return null;

            DataTable config = SqlHelper.ExecuteDatatable(string.Format("SELECT NUM_DOC, DiferenciaCantidades, FechaEntradaVigor FROM {0} WHERE NUM_DOC > 0 ORDER BY NUM_DOC DESC", header), ConnectionString);
            DataRow row = config.Rows.Cast<DataRow>().FirstOrDefault();
            if (row == null)
                return null;

            var info = new CLS_ConfigERPInfo
            {
                Id = Convert.ToInt32(row["NUM_DOC"]),
                DiferenciaCantidades = row["DiferenciaCantidades"] == DBNull.Value ? 0 : Convert.ToDecimal(row["DiferenciaCantidades"]),
                FechaEntradaVigor = row["FechaEntradaVigor"] == DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(row["FechaEntradaVigor"])
            };

            string plantillas = maestra.GetHeaderTableName(BookNamePlantillas);
            if (!string.IsNullOrEmpty(plantillas))
            {
                DataTable rows = SqlHelper.ExecuteDatatable(string.Format("SELECT Nombre, DiasMinimo, DiasMaximo FROM {0} WHERE NUM_DOC > 0 ORDER BY NUM_DOC", plantillas), ConnectionString);
                foreach (DataRow plantilla in rows.Rows)
                {
                    info.Plantillas.Add(new CLS_ConfigERPPlantillaInfo
                    {
                        Nombre = plantilla["Nombre"].ToString(),
                        DiasMinimo = plantilla["DiasMinimo"] == DBNull.Value ? 0 : Convert.ToInt32(plantilla["DiasMinimo"]),
                        DiasMaximo = plantilla["DiasMaximo"] == DBNull.Value ? 0 : Convert.ToInt32(plantilla["DiasMaximo"])
                    });
                }
            }
            return info;
        }
    }
}
