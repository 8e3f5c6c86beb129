using System;
using System.Globalization;
using LORVAVEX.MINETRA.Satelites.Guardata.Core.DataLayer;

namespace LORVAVEX.MINETRA.Satelites.Guardata.Core.BusinessLayer
{
    /// <summary>The cut-off date of the data last read from the income/expense viewer, kept in VariablesEntorno.</summary>
    public class CLS_VisoresSATBAL
    {
        public const string VarEnvLastUpdate = "VisoresSAT_UltimaActualizacion";
        private const string Format = "yyyy-MM-ddTHH:mm:ss";

        private readonly CLS_VariablesEntorno_DAL VariablesEntorno = new CLS_VariablesEntorno_DAL();

        /// <summary>The date last stored, or DateTime.MinValue when none was.</summary>
        public DateTime GetVarEnvLastUpdate()
        {
            string value = VariablesEntorno.GetValue(VarEnvLastUpdate);
            return value == null ? DateTime.MinValue : DateTime.ParseExact(value, Format, CultureInfo.InvariantCulture);
        }

        public void SetVarEnvLastUpdate(DateTime lastUpdate)
        {
            VariablesEntorno.SetValue(VarEnvLastUpdate, lastUpdate.ToString(Format, CultureInfo.InvariantCulture));
        }
    }
}
