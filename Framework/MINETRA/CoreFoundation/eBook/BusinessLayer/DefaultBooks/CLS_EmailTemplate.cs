using System;
using System.Data;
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
            return Find("Nombre = @p0", name);
        }

        /// <summary>The template with that record number, or null.</summary>
        public CLS_EmailTemplateInfo GetEmailTemplate(int id)
        {
            return Find("NUM_DOC = @p0", id);
        }

        private CLS_EmailTemplateInfo Find(string condition, object key)
        {
            DataTable records = new CLS_MAESTRA { ConnectionString = ConnectionString }.GetRecords(BookName, condition, key);
            if (records == null || records.Rows.Count == 0)
                return null;
            DataRow row = records.Rows[0];
            return new CLS_EmailTemplateInfo
            {
                Id = Convert.ToInt32(row["NUM_DOC"]),
                Name = row["Nombre"].ToString(),
                Subject = row["Asunto"].ToString(),
                Body = row["Cuerpo"].ToString()
            };
        }
    }
}
