using System;
using System.Data;
using System.Data.SqlClient;
using LORVAVEX.MINETRA.CoreFoundation.eBOOK.DataLayer;
using LORVAVEX.MINETRA.CoreFoundation.eBook.EntityObjects.DefaultBooks;
using LORVAVEX.PROCNASA;

namespace LORVAVEX.MINETRA.CoreFoundation.eBook.BusinessLayer.DefaultBooks
{
    /// <summary>E-mail templates, kept in the book PlantillasCorreo (Nombre, Asunto, Cuerpo).</summary>
    public class CLS_EmailTemplate
    {
        public const string BookName = "PlantillasCorreo";

        public string ConnectionString { get; set; }

        public CLS_EmailTemplate()
        {
            ConnectionString = GLOBAL.CONFIG.SystemConnectionString;
        }

        /// <summary>The template of that name, or null.</summary>
        public CLS_EmailTemplateInfo GetEmailTemplate(string name)
        {
            return Find("Nombre = @Key", name);
        }

        /// <summary>The template with that record number, or null.</summary>
        public CLS_EmailTemplateInfo GetEmailTemplate(int id)
        {
            return Find("NUM_DOC = @Key", id);
        }

        private CLS_EmailTemplateInfo Find(string condition, object key)
        {
            string header = new CLS_MAESTRA { ConnectionString = ConnectionString }.GetHeaderTableName(BookName);
            if (string.IsNullOrEmpty(header))
                return null;
            using (var connection = new SqlConnection(ConnectionString))
            using (var command = new SqlCommand(string.Format("SELECT NUM_DOC, Nombre, Asunto, Cuerpo FROM {0} WHERE NUM_DOC > 0 AND {1}", header, condition), connection))
            {
                command.Parameters.AddWithValue("@Key", key);
                connection.Open();
                using (SqlDataReader reader = command.ExecuteReader())
                {
                    if (!reader.Read())
                        return null;
                    return new CLS_EmailTemplateInfo
                    {
                        Id = Convert.ToInt32(reader["NUM_DOC"]),
                        Name = reader["Nombre"].ToString(),
                        Subject = reader["Asunto"].ToString(),
                        Body = reader["Cuerpo"].ToString()
                    };
                }
            }
        }
    }
}
