using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using LORVAVEX.MINETRA.CoreFoundation.eBOOK.DataLayer;
using LORVAVEX.MINETRA.Satelites.Guardata.Core.EntityObjects;
using LORVAVEX.PROCNASA;

namespace LORVAVEX.MINETRA.Satelites.Guardata.Core.BusinessLayer
{
    /// <summary>The groupings of imported CFDI, book Agrupaciones (Nombre, Origen, TipoComprobante).</summary>
    public class CLS_AgrupacionesBAL
    {
        protected virtual string BookName
        {
            get { return "Agrupaciones"; }
        }

        /// <summary>Every grouping; null when the book does not exist.</summary>
        public List<CLS_AgrupacionesInfo> GetEntityObjects()
        {
            DataTable records = new CLS_MAESTRA { ConnectionString = GLOBAL.CONFIG.SystemConnectionString }.GetRecords(BookName, null);
            return records?.Rows.Cast<DataRow>().Select(r => new CLS_AgrupacionesInfo
            {
                Id = Convert.ToInt32(r["NUM_DOC"]), Nombre = r["Nombre"].ToString(), Origen = r["Origen"].ToString(), TipoComprobante = r["TipoComprobante"].ToString()
            }).ToList();
        }
    }
}
