using System.Collections.Generic;
using System.Data;
using System.Linq;
using LORVAVEX.PROCNASA.BusinessLayer;
using LORVAVEX.PROCNASA.DataAccess;

namespace LORVAVEX.MINETRA.CoreFoundation.eBook.BusinessLayer.InternalBooks
{
    /// <summary>The assemblies that installed books in a project (dbCONF_BLOQ.ENSAMBLADO).</summary>
    public static class CLS_AppExtAssemblyBookConfig
    {
        public static List<string> GetInstalledAssemblies(CLS_Config99 config)
        {
            DataTable table = SqlHelper.ExecuteDatatable("SELECT DISTINCT ENSAMBLADO FROM dbCONF_BLOQ WHERE ESTATUS = 'A' AND ENSAMBLADO IS NOT NULL", config.SystemConnectionString);
            return table.Rows.Cast<DataRow>().Select(r => r[0].ToString()).ToList();
        }
    }
}
