using System;
using System.Globalization;
using LORVAVEX.MINETRA.Satelites.Guardata.Core.DataLayer;

namespace LORVAVEX.MINETRA.Satelites.Guardata.Core.BusinessLayer
{
    /// <summary>The cut-off date of the data last read from the general income viewer of the SAT portal, kept in VariablesEntorno.</summary>
    public class CLS_VisorPortalSATBAL
    {
        public const string VarEnvLastUpdate = "VisorPortalSAT_UltimaActualizacion";
        private const string Format = "yyyy-MM-ddTHH:mm:ss";

        private readonly CLS_VariablesEntorno_DAL VariablesEntorno = new CLS_VariablesEntorno_DAL();

        public void SetVarEnvLastUpdate(DateTime lastUpdate)
        {
            VariablesEntorno.SetValue(VarEnvLastUpdate, lastUpdate.ToString(Format, CultureInfo.InvariantCulture));
        }
    }
}
