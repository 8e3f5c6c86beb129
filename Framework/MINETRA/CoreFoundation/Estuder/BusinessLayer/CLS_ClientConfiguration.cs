using System;
using System.Data;
using LORVAVEX.MINETRA.CoreFoundation.Estuder.EntityObjects;
using LORVAVEX.PROCNASA;
using LORVAVEX.PROCNASA.DataAccess;

namespace LORVAVEX.MINETRA.CoreFoundation.Estuder.BusinessLayer
{
    /// <summary>Reads the project's configuration from the table EstuderConfiguracion of the Estuder database.</summary>
    public class CLS_ClientConfiguration
    {
        public string ConnectionString { get; set; }

        public CLS_ClientConfiguration()
        {
            ConnectionString = GLOBAL.CONFIG.EstuderConnectionString;
        }

        /// <summary>The SMTP account, or null when none is configured.</summary>
        public CLS_EstuderConfigurationInfo GetConfig()
        {
            DataTable table = SqlHelper.ExecuteDatatable("SELECT SmtpServer, SmtpPort, SmtpLogin, SmtpPass, SmtpSSL FROM EstuderConfiguracion", ConnectionString);
            if (table.Rows.Count == 0)
                return null;
            DataRow row = table.Rows[0];
            return new CLS_EstuderConfigurationInfo
            {
                SmtpServer = row["SmtpServer"].ToString(),
                SmtpPort = row["SmtpPort"] == DBNull.Value ? 25 : Convert.ToInt32(row["SmtpPort"]),
                SmtpLogin = row["SmtpLogin"].ToString(),
                SmtpPass = row["SmtpPass"].ToString(),
                SmtpSSL = row["SmtpSSL"] != DBNull.Value && Convert.ToBoolean(row["SmtpSSL"])
            };
        }
    }
}
