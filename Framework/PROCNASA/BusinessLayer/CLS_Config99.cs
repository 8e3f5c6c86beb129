using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using LORVAVEX.PROCNASA.DataAccess;

namespace LORVAVEX.PROCNASA.BusinessLayer
{
    /// <summary>
    /// The settings of a satellite: an XML file named after the company ("Lorvavex.config") in the
    /// start folder. It names the SQL Server, the login and the three databases (eBook, Estuder and
    /// Pass), from which Read builds the connection strings.
    /// </summary>
    public class CLS_Config99
    {
        public string Company { get; private set; }
        public string FilePath { get; private set; }

        public string ProjectName { get; set; }
        public string Server { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }
        public string DbSystem { get; set; }
        public string DbEstuder { get; set; }
        public string DbPass { get; set; }
        /// <summary>Key with which CLS_Encryption protects what the program stores.</summary>
        public string EncryptionKey { get; set; }
        /// <summary>Login of the Estuder database for reports; when empty, reports keep their own connection.</summary>
        public string UsernameEstuder { get; set; }
        /// <summary>Address of the Facturak web service, which answers whether RFCs are in the SAT's Article 69 and 69-B lists.</summary>
        public string FacturakService { get; set; }
        public string LicenseCode { get; set; }
        public string ProjectCode { get; set; }
        public string LicenseSerial { get; set; }
        public string LicenseObjectId { get; set; }

        public string SystemConnectionString { get; set; }
        public string EstuderConnectionString { get; set; }
        public string PassConnectionString { get; set; }
        public string CONN_STRING_SIST { get; set; }
        public string CONN_STRING_PASS { get; set; }
        public string CONN_STRING_BOOK { get; set; }
        public string CLAVE_SISTEMA { get; set; }

        public CLS_Config99(string company, string path)
        {
            Company = company;
            FilePath = Path.Combine(path ?? string.Empty, company + ".config");
        }

        /// <summary>
        /// Loads the settings file and builds SystemConnectionString (eBook), EstuderConnectionString
        /// and PassConnectionString. A missing file is reported with its full path.
        /// </summary>
        public void Read()
        {
            if (!File.Exists(FilePath))
                throw new FileNotFoundException(string.Format("No se encontró el archivo de configuración {0}", FilePath), FilePath);

            XElement root = XDocument.Load(FilePath).Root;
            Func<string, string> value = name => (string)root.Element(name) ?? string.Empty;
            ProjectName = value("ProjectName");
            Server = value("Server");
            Username = value("Username");
            Password = value("Password");
            DbSystem = value("DbSystem");
            DbEstuder = value("DbEstuder");
            DbPass = value("DbPass");
            EncryptionKey = value("EncryptionKey");
            UsernameEstuder = value("UsernameEstuder");
            FacturakService = value("FacturakService");

            SystemConnectionString = SqlHelper.BuildSQLConnectionString(Server, Username, Password, DbSystem);
            EstuderConnectionString = SqlHelper.BuildSQLConnectionString(Server, Username, Password, DbEstuder);
            PassConnectionString = SqlHelper.BuildSQLConnectionString(Server, Username, Password, DbPass);
        }

        /// <summary>Takes from the settings file the values this object does not hold yet, so that Save keeps them.</summary>
        public void LoadXMLSchema()
        {
            if (!File.Exists(FilePath))
                return;
            XElement root = XDocument.Load(FilePath).Root;
            foreach (var property in Elements)
                if (string.IsNullOrEmpty((string)property.GetValue(this)))
                    property.SetValue(this, (string)root.Element(property.Name) ?? string.Empty);
        }

        /// <summary>Writes the settings file with the values that Read loads.</summary>
        public void Save()
        {
            new XDocument(new XElement(Company, Elements.Select(p => new XElement(p.Name, (string)p.GetValue(this) ?? string.Empty)))).Save(FilePath);
        }

        private static readonly PropertyInfo[] Elements = new[] { "ProjectName", "Server", "Username", "Password", "DbSystem", "DbEstuder", "DbPass", "EncryptionKey", "UsernameEstuder" }
            .Select(name => typeof(CLS_Config99).GetProperty(name)).ToArray();
    }
}
