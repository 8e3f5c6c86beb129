using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using LORVAVEX.MINETRA.CoreFoundation.CHK_NET.EntityObjects;
using LORVAVEX.PROCNASA;
using LORVAVEX.PROCNASA.BusinessLayer;
using LORVAVEX.PROCNASA.DataAccess;

namespace LORVAVEX.MINETRA.CoreFoundation.Chk_Net.BusinessLayer
{
    /// <summary>
    /// The projects known to this machine: Projects.sys, a DataSet in XML beside the settings file
    /// (the start folder), one row per project in its table "Project", passwords encrypted with
    /// CLS_Encryption.
    /// </summary>
    public class CLS_Project
    {
        public const string FileName = "Projects.sys";

        private static string FilePath()
        {
            string folder = GLOBAL.CONFIG != null && !string.IsNullOrEmpty(GLOBAL.CONFIG.FilePath)
                ? Path.GetDirectoryName(GLOBAL.CONFIG.FilePath)
                : AppDomain.CurrentDomain.BaseDirectory;
            return Path.Combine(folder, FileName);
        }

        /// <summary>The project with this id in Projects.sys, or null when the file or the project is missing.</summary>
        public CLS_ProjectInfo GetProjectFromSys(int id)
        {
            string path = FilePath();
            if (!File.Exists(path))
                return null;

            var projects = new DataSet();
            projects.ReadXml(path);
            DataTable table = projects.Tables["Project"];
            DataRow row = table == null ? null : table.Rows.Cast<DataRow>().FirstOrDefault(r => Convert.ToInt32(r["Id"]) == id);
            return row == null ? null : GetEntityObjectDecrypt(row);
        }

        /// <summary>Every project of Projects.sys, passwords decrypted; empty when the file is missing.</summary>
        public List<CLS_ProjectInfo> DeserializeProjects()
        {
            string path = FilePath();
            var projects = new DataSet();
            if (File.Exists(path))
                projects.ReadXml(path);
            DataTable table = projects.Tables["Project"];
            return table == null ? new List<CLS_ProjectInfo>() : table.Rows.Cast<DataRow>().Select(GetEntityObjectDecrypt).ToList();
        }

        /// <summary>The settings that point the running satellite at this project's databases.</summary>
        public CLS_Config99 GetConnectionStringsObject(CLS_ProjectInfo project)
        {
            var settings = new CLS_Config99(GLOBAL.CONFIG.Company, Path.GetDirectoryName(GLOBAL.CONFIG.FilePath))
            {
                ProjectName = project.ConfigurationName, Server = project.EbookServer, Username = project.EbookUser, Password = project.EbookPassword,
                DbSystem = project.EbookDatabase, DbEstuder = project.EstuderDatabase, DbPass = project.PasswordDatabase
            };
            settings.SystemConnectionString = SqlHelper.BuildSQLConnectionString(project.EbookServer, project.EbookUser, project.EbookPassword, project.EbookDatabase);
            settings.EstuderConnectionString = SqlHelper.BuildSQLConnectionString(project.EstuderServer, project.EstuderUser, project.EstuderPassword, project.EstuderDatabase);
            settings.PassConnectionString = SqlHelper.BuildSQLConnectionString(project.PasswordServer, project.PasswordUser, project.PasswordPassword, project.PasswordDatabase);
            return settings;
        }

        /// <summary>True when the project's eBook, Estuder and Pass databases all answer.</summary>
        public bool VerifyConnectionToProjectDatabases(CLS_ProjectInfo project)
        {
            CLS_Config99 settings = GetConnectionStringsObject(project);
            return SqlHelper.VerifyDatabaseConnection(settings.SystemConnectionString)
                && SqlHelper.VerifyDatabaseConnection(settings.EstuderConnectionString)
                && SqlHelper.VerifyDatabaseConnection(settings.PassConnectionString);
        }

        /// <summary>A project row with its three passwords decrypted.</summary>
        public CLS_ProjectInfo GetEntityObjectDecrypt(DataRow row)
        {
            Func<string, string> text = column => row.Table.Columns.Contains(column) && row[column] != DBNull.Value ? row[column].ToString() : string.Empty;
            Func<string, string> secret = column => string.IsNullOrEmpty(text(column)) ? string.Empty : CLS_Encryption.AES256_Decrypt(text(column));
            return new CLS_ProjectInfo
            {
                Id = Convert.ToInt32(row["Id"]),
                ConfigurationName = text("ConfigurationName"),
                IdSerial = string.IsNullOrEmpty(text("IdSerial")) ? 0 : Convert.ToInt32(text("IdSerial")),
                LicenseSerial = text("LicenseSerial"),
                LicenseObjectId = text("LicenseObjectId"),
                EbookServer = text("EbookServer"),
                EbookUser = text("EbookUser"),
                EbookPassword = secret("EbookPassword"),
                EbookDatabase = text("EbookDatabase"),
                EstuderServer = text("EstuderServer"),
                EstuderUser = text("EstuderUser"),
                EstuderPassword = secret("EstuderPassword"),
                EstuderDatabase = text("EstuderDatabase"),
                PasswordServer = text("PasswordServer"),
                PasswordUser = text("PasswordUser"),
                PasswordPassword = secret("PasswordPassword"),
                PasswordDatabase = text("PasswordDatabase")
            };
        }
    }
}
