using System.Data;
using LORVAVEX.MINETRA.CoreFoundation.eBOOK.DataLayer;
using LORVAVEX.PROCNASA;
using LORVAVEX.PROCNASA.Classes;

namespace LORVAVEX.MINETRA.Satelites.Guardata.Core.BusinessLayer
{
    /// <summary>
    /// The signed-in user's permissions over each satellite, book PermisosUsuario: one record per
    /// user (Login) and satellite (Satelite) with its permissions (Permisos, e.g. "110").
    /// </summary>
    public class CLS_PermissionBAL
    {
        public const string BookName = "PermisosUsuario";

        public CLS_PERMISOS GetUserPermissionsOverAuditaNet()
        {
            return GetUserPermissions("AuditaNET");
        }

        public CLS_PERMISOS GetUserPermissionsOverGuardata()
        {
            return GetUserPermissions("Guardata");
        }

        /// <summary>The user's permissions over the satellite, or null when none were given.</summary>
        private CLS_PERMISOS GetUserPermissions(string satelite)
        {
            DataTable records = new CLS_MAESTRA { ConnectionString = GLOBAL.CONFIG.SystemConnectionString }.GetRecords(BookName, "Login = @p0 AND Satelite = @p1", GLOBAL.gUsuario.Login, satelite);
            return records == null || records.Rows.Count == 0 ? null : new CLS_PERMISOS(records.Rows[0]["Permisos"].ToString());
        }
    }
}
