using System;
using System.IO;
using System.Xml.Linq;
using LORVAVEX.PROCNASA.DataAccess;

namespace LORVAVEX.PROCNASA.BusinessLayer
{
    /// <summary>
    /// The corporate settings: an XML file named after the company ("MinetraCorp.sys") naming the
    /// server, login and database of the corporate projects database, from which Read builds
    /// DbMinetraConnectionString.
    /// </summary>
    public class CLS_ConfigCorp
    {
        public string FilePath { get; private set; }
        public string DbMinetraServer { get; set; }
        public string DbMinetraConnectionString { get; set; }

        public CLS_ConfigCorp(string company, string path)
        {
            FilePath = Path.Combine(path ?? string.Empty, company + ".sys");
        }

        public void Read()
        {
            XElement root = XDocument.Load(FilePath).Root;
            Func<string, string> value = name => (string)root.Element(name) ?? string.Empty;
            DbMinetraServer = value("DbMinetraServer");
            DbMinetraConnectionString = SqlHelper.BuildSQLConnectionString(DbMinetraServer, value("DbMinetraUser"), value("DbMinetraPassword"), value("DbMinetraDatabase"));
        }
    }
}
