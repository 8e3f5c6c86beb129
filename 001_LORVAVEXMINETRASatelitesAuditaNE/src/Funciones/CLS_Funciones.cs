using System;
using System.Security.Cryptography;
using System.Text;
using LORVAVEX.MINETRA.Satelites.Guardata.Core.DataLayer;

namespace LORVAVEX.MINETRA.Satelites.AuditaNET.Core.Funciones
{
    /// <summary>Helpers shared by AuditaNET's processes.</summary>
    public class CLS_Funciones
    {
        /// <summary>The MD5 of the text's UTF-8 bytes as 32 lower-case hex digits.</summary>
        public string ComputeMD5(string text)
        {
            using (MD5 md5 = MD5.Create())
            {
                byte[] hash = md5.ComputeHash(Encoding.UTF8.GetBytes(text ?? string.Empty));
                return BitConverter.ToString(hash).Replace("-", string.Empty).ToLowerInvariant();
            }
        }

        /// <summary>
        /// The RFC at the SAT's fixed width of 13 positions ("RFC a 13 posiciones"): upper case,
        /// a company's 12-character RFC with a leading blank, escaped to go in a URL.
        /// </summary>
        public string GetDimStringSAT(string rfc)
        {
            return Uri.EscapeDataString((rfc ?? string.Empty).Trim().ToUpperInvariant().PadLeft(13));
        }

        /// <summary>The environment value that keeps how many CFDI a page of the advanced search shows.</summary>
        public const string VarEnvRowsPerPage = "BusquedaAvanzada_FilasPorPagina";

        /// <summary>The rows per page stored in VariablesEntorno; 10,000 when none was stored.</summary>
        public int GetVarEnvRowsPerPage()
        {
            string value = new CLS_VariablesEntorno_DAL().GetValue(VarEnvRowsPerPage);
            return string.IsNullOrEmpty(value) ? 10000 : int.Parse(value);
        }

        public void SetVarEnvRowsPerPage(int rows)
        {
            new CLS_VariablesEntorno_DAL().SetValue(VarEnvRowsPerPage, rows.ToString());
        }
    }
}
