using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using JaldeTec.EntityObjects;
using LORVAVEX.MINETRA.CoreFoundation.Estuder.BusinessLayer;
using LORVAVEX.MINETRA.CoreFoundation.Estuder.EntityObjects;
using LORVAVEX.MINETRA.CoreFoundation.eBook.BusinessLayer.DefaultBooks;
using LORVAVEX.MINETRA.CoreFoundation.eBook.EntityObjects.DefaultBooks;
using LORVAVEX.PROCNASA.BusinessLayer;

namespace JaldeTec.BusinessLayer
{
    /// <summary>
    /// Mails the workbooks of a group's export to the group's addresses, with the group's e-mail
    /// template, through the project's SMTP account; zipped into one file when the group asks.
    /// </summary>
    public class CLS_SendExportExcel_BAL
    {
        public int IdGrupo { get; set; }
        public string DefaultFolder { get; set; }

        public void SendByMail()
        {
            CLS_Grupo_Info Grupo = new CLS_Grupo_BAL().GetGrupo(IdGrupo);
            if (Grupo == null)
                throw new Exception(string.Format("No existe el grupo [{0}]", IdGrupo));
            List<string> To = (Grupo.Email ?? string.Empty).Split(new[] { ';', ',' }, StringSplitOptions.RemoveEmptyEntries).Select(m => m.Trim()).ToList();
            if (To.Count == 0)
                throw new Exception(string.Format("El grupo [{0}] no tiene correos configurados", Grupo.Name));

            CLS_EstuderConfigurationInfo Smtp = new CLS_ClientConfiguration().GetConfig();
            if (Smtp == null || string.IsNullOrEmpty(Smtp.SmtpServer))
                throw new Exception("No se ha configurado el servidor de correo");

            List<string> Files = Directory.GetFiles(DefaultFolder, "*.xlsx").OrderBy(f => f).ToList();
            if (Grupo.IsCompressfile && Files.Count > 0)
            {
                string Zip = Path.Combine(DefaultFolder, string.Format("{0}_{1:yyyyMMddHHmmss}.zip", Grupo.Name, DateTime.Now));
                using (ZipArchive Archive = ZipFile.Open(Zip, ZipArchiveMode.Create))
                    foreach (string File in Files)
                        Archive.CreateEntryFromFile(File, Path.GetFileName(File));
                Files = new List<string> { Zip };
            }

            CLS_EmailTemplateInfo Template = Grupo.IdTempleteEmail > 0 ? new CLS_EmailTemplate().GetEmailTemplate(Grupo.IdTempleteEmail) : null;
            string Subject = Template != null ? Template.Subject : string.Format("Exportación a Excel: {0}", Grupo.Name);
            string Body = Template != null ? Template.Body : string.Format("Se adjuntan los archivos del grupo {0}.", Grupo.Name);
            CLS_Email.SendEmailMessage(Smtp.SmtpServer, Smtp.SmtpPort, Smtp.SmtpLogin, Smtp.SmtpPass, Smtp.SmtpLogin, Subject, To, Subject, Body, false, true, Files, Smtp.SmtpSSL);
        }
    }
}
