using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using LORVAVEX.PROCNASA.DataAccess;

namespace LORVAVEX.MINETRA.Satelites.AuditaNET.Core.BusinessLayer
{
    /// <summary>The projects (companies) a search covers.</summary>
    public class CLS_VerifyProyectsBAL
    {
        /// <summary>A project of a search across projects and the global pages its rows take ("4,5,6,").</summary>
        public class Business
        {
            public string Conexion { get; set; }
            public string Rfc { get; set; }
            public string IdProyecto { get; set; }
            public string RazonSocial { get; set; }
            public string Paginas { get; set; }
            public string NumPaginas { get; set; }
        }

        /// <summary>
        /// Checks that the project's database holds each procedure that AuditaNET calls and creates
        /// the one that is missing, from its script in database/auditanet_procedures.sql (embedded).
        /// </summary>
        public void ValidExistProcedures(string connectionString)
        {
            foreach (string script in Procedimientos())
            {
                string nombre = Regex.Match(script, @"CREATE PROCEDURE\s+(\w+)").Groups[1].Value;
                if (Convert.ToInt32(SqlHelper.Query("SELECT COUNT(*) FROM sysobjects WHERE name = @p0", connectionString, nombre).Rows[0][0]) == 0)
                    SqlHelper.ExecuteNonQuery(script, connectionString);
            }
        }

        /// <summary>The script's batches (separated by GO lines) that create a procedure.</summary>
        private static IEnumerable<string> Procedimientos()
        {
            using (Stream stream = typeof(CLS_VerifyProyectsBAL).Assembly.GetManifestResourceStream("auditanet_procedures.sql"))
            using (var reader = new StreamReader(stream))
                return Regex.Split(reader.ReadToEnd(), @"^GO\s*$", RegexOptions.Multiline).Where(b => b.Contains("CREATE PROCEDURE")).ToList();
        }
    }
}
