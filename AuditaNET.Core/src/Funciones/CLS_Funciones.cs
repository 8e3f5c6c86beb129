using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using LORVAVEX.MINETRA.Satelites.Guardata.Core.DataLayer;
using LORVAVEX.MINETRA.CoreFoundation.Chk_Net.BusinessLayer;
using LORVAVEX.PROCNASA;

namespace LORVAVEX.MINETRA.Satelites.AuditaNET.Core.Funciones
{
    /// <summary>Helpers shared by AuditaNET's processes.</summary>
    public class CLS_Funciones
    {
        /// <summary>True when the corporate settings MinetraCorp.sys lie beside the settings: the projects come from the corporate database.</summary>
        public static bool EsMultiEmpresaByMinetraCorpSys()
        {
            return File.Exists(Path.Combine(Path.GetDirectoryName(GLOBAL.CONFIG.FilePath), "MinetraCorp.sys"));
        }

        /// <summary>True when Projects.sys beside the settings lists more than one project.</summary>
        public static bool EsMultiEmpresaByProjectsSys()
        {
            return new CLS_Project().DeserializeProjects().Count > 1;
        }

        /// <summary>The projects of Projects.sys with their eBook connection (PROJECTID, PROJECTNAME, ConnectionString).</summary>
        public static DataTable GetProjectsEBookInfoByProjectSys() => Projects(settings => settings.SystemConnectionString);

        /// <summary>The projects of Projects.sys with their Pass connection (PROJECTID, PROJECTNAME, ConnectionString).</summary>
        public static DataTable GetProjectsPasswordInfoByProjectSys() => Projects(settings => settings.PassConnectionString);

        private static DataTable Projects(Func<PROCNASA.BusinessLayer.CLS_Config99, string> connection)
        {
            var table = new DataTable("Projects");
            table.Columns.Add("PROJECTID");
            table.Columns.Add("PROJECTNAME");
            table.Columns.Add("ConnectionString");
            var projects = new CLS_Project();
            foreach (var project in projects.DeserializeProjects())
                table.Rows.Add(project.Id, project.ConfigurationName, connection(projects.GetConnectionStringsObject(project)));
            return table;
        }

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
