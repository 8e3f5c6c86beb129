using System.Collections.Generic;
using LORVAVEX.MINETRA.CoreFoundation.Common.DataLayer;
using LORVAVEX.MINETRA.CoreFoundation.eBOOK.DataLayer;
using LORVAVEX.MINETRA.Satelites.AuditaNET.Core.EntityObjects.Articulo69;
using LORVAVEX.PROCNASA;

namespace LORVAVEX.MINETRA.Satelites.AuditaNET.Core.BusinessLayer.Articulo69
{
    /// <summary>The changes of investigation status, book HistorialEstatusArticulo69.</summary>
    public class CLS_HistorialEstatusInvestigacionArticulo69BAL
    {
        public const string BookName = "HistorialEstatusArticulo69";

        public void Save(CLS_HistorialEstatusInvestigacionArticulo69Info info)
        {
            Functions.InsertinBook(BookName, new List<CLS_FieldValues>
            {
                new CLS_FieldValues("RFC", info.RFC), new CLS_FieldValues("Estatus", info.Estatus), new CLS_FieldValues("Tipo", info.Tipo),
                new CLS_FieldValues("Comentarios", info.Comentarios), new CLS_FieldValues("Origen", info.Origen),
                new CLS_FieldValues("FechaModificacionEstatus", info.FechaModificacionEstatus.ToString(), ModEnums.FieldType.e_datetime)
            }, null, GLOBAL.CONFIG.SystemConnectionString);
        }
    }
}
