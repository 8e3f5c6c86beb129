using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using JaldeTec.EntityObjects;
using LORVAVEX.MINETRA.CoreFoundation.eBOOK.DataLayer;
using OfficeOpenXml;

namespace JaldeTec.BusinessLayer
{
    /// <summary>
    /// Exports the SAT invoices of a group (book gMaestraSAT) month by month into workbooks in the
    /// group's folder and/or the folder that is mailed: "ENC" workbooks hold one summary line per
    /// invoice, "DET" workbooks every field of it.
    /// Progress goes to a log of the run under ExecutionPath\PROCLOG.
    /// </summary>
    public class CLS_ExportExcel_BAL
    {
        public const string BookName = "gMaestraSAT";

        /// <summary>Columns of the summary ("ENC") workbooks.</summary>
        public static readonly string[] HeaderColumns = { "UUIDSAT", "FolioSAT", "FechaFacturacionSAT", "TipoComprobanteSAT", "OrigenSAT", "RFCEmisorSAT", "RazonSocialEmisorSAT", "RFCReceptorSAT", "RazonSocialReceptorSAT", "MonedaSAT", "TipoCambioSAT", "SubtotalSAT", "DescuentoSAT", "IvaSAT", "TotalSAT", "CanceladoSAT" };

        private string ServerZeroId;
        private CLS_Grupo_Info Grupo;

        public int IsAuditanet { get; set; }
        /// <summary>1: "DET" workbooks with every field; 0: "ENC" summary workbooks.</summary>
        public int IsDatail { get; set; }
        public string ExecutionPath { get; set; }
        public string DefaultFolder { get; set; }
        /// <summary>True while the months of the previous year are exported.</summary>
        public bool IsecondPart { get; set; }
        public string ConnectionString { get; set; }

        public CLS_ExportExcel_BAL()
        {
            ConnectionString = LORVAVEX.PROCNASA.GLOBAL.CONFIG.SystemConnectionString;
        }

        /// <summary>Opens the log of the run that the host knows by this id.</summary>
        public void ServerZeroConnect(string Id)
        {
            ServerZeroId = string.IsNullOrEmpty(Id) ? "0" : Id;
        }

        public void ServerZeroDisconnect()
        {
            if (ServerZeroId != null)
                Log("Proceso terminado.");
            ServerZeroId = null;
        }

        public void Log(string Message)
        {
            Log(Message, true);
        }

        /// <summary>Appends a line (with the time when WithTime) to ExecutionPath\PROCLOG\EXPORTEXCEL_yyyyMMdd.txt and the console.</summary>
        public void Log(string Message, bool WithTime)
        {
            string Line = string.Format("{0}[{1}] {2}", WithTime ? DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " : string.Empty, ServerZeroId, Message);
            Console.WriteLine(Line);
            try
            {
                string Folder = Path.Combine(string.IsNullOrEmpty(ExecutionPath) ? Environment.CurrentDirectory : ExecutionPath, "PROCLOG");
                Directory.CreateDirectory(Folder);
                File.AppendAllText(Path.Combine(Folder, string.Format("EXPORTEXCEL_{0:yyyyMMdd}.txt", DateTime.Now)), Line + Environment.NewLine);
            }
            catch (Exception)
            {
                // The log never stops the export.
            }
        }

        public void CreateFolderTemp(string Folder)
        {
            Directory.CreateDirectory(Folder);
        }

        /// <summary>Loads the group whose name the workbooks carry.</summary>
        public void GetEntityObjetGroup(int IdGrupo)
        {
            Grupo = new CLS_Grupo_BAL().GetGrupo(IdGrupo);
            if (Grupo == null)
                throw new Exception(string.Format("No existe el grupo [{0}]", IdGrupo));
        }

        /// <summary>The month as two digits: 3 gives "03".</summary>
        public string ConvertMes(int Month)
        {
            if (Month < 1 || Month > 12)
                throw new ArgumentOutOfRangeException("Month", Month, "El mes debe estar entre 1 y 12");
            return Month.ToString("00");
        }

        /// <summary>
        /// Writes the invoices of that month and origin ("Clientes", "Proveedores" or both,
        /// comma-separated) into the group's folders; Cancelled = 1 keeps the cancelled ones. A
        /// month with no invoices writes nothing. Returns the (last) workbook, or null.
        /// </summary>
        public string StartProcess(string Year, string Month, string Origen, int Cancelled)
        {
            string Header = new CLS_MAESTRA { ConnectionString = ConnectionString }.GetHeaderTableName(BookName);
            if (string.IsNullOrEmpty(Header))
                throw new Exception(string.Format("No existe el libro {0}", BookName));

            List<string> Origins = (Origen ?? string.Empty).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(o => o.Trim()).ToList();
            string Columns = IsDatail == 1 ? "*" : string.Join(", ", HeaderColumns);
            string Sql = string.Format("SELECT {0} FROM {1} WHERE NUM_DOC > 0 AND YEAR(FechaFacturacionSAT) = @Year AND MONTH(FechaFacturacionSAT) = @Month AND OrigenSAT IN ({2}) AND (@Cancelled = 1 OR ISNULL(CanceladoSAT, 0) = 0) ORDER BY FechaFacturacionSAT",
                Columns, Header, Origins.Count == 0 ? "''" : string.Join(", ", Origins.Select((o, i) => "@Origen" + i)));

            DataTable Invoices = new DataTable(Month);
            using (var Connection = new SqlConnection(ConnectionString))
            using (var Command = new SqlCommand(Sql, Connection) { CommandTimeout = 900 })
            using (var Adapter = new SqlDataAdapter(Command))
            {
                Command.Parameters.AddWithValue("@Year", Convert.ToInt32(Year));
                Command.Parameters.AddWithValue("@Month", Convert.ToInt32(Month));
                Command.Parameters.AddWithValue("@Cancelled", Cancelled);
                for (int i = 0; i < Origins.Count; i++)
                    Command.Parameters.AddWithValue("@Origen" + i, Origins[i]);
                Adapter.Fill(Invoices);
            }

            if (Invoices.Rows.Count == 0)
            {
                Log(string.Format("{0}-{1}: sin registros.", Year, Month));
                return null;
            }

            string Name = string.Format("{0}_{1}_{2}{3}_{4}.xlsx", Grupo == null ? "Grupo" : Grupo.Name, (Origen ?? string.Empty).Replace(",", "_"), Year, Month, IsDatail == 1 ? "DET" : "ENC");
            Name = string.Join("_", Name.Split(Path.GetInvalidFileNameChars()));
            string File = null;
            using (var Package = new ExcelPackage())
            {
                var Sheet = Package.Workbook.Worksheets.Add(Year + "-" + Month);
                Sheet.Cells["A1"].LoadFromDataTable(Invoices, true);
                foreach (DataColumn Column in Invoices.Columns.Cast<DataColumn>().Where(c => c.DataType == typeof(DateTime)))
                    Sheet.Column(Column.Ordinal + 1).Style.Numberformat.Format = "m/d/yy h:mm";
                foreach (string Folder in TargetFolders())
                {
                    File = Path.Combine(Folder, Name);
                    System.IO.File.WriteAllBytes(File, Package.GetAsByteArray());
                }
            }
            Log(string.Format("{0}-{1}: {2} registros en {3}", Year, Month, Invoices.Rows.Count, File));
            return File;
        }

        /// <summary>
        /// Where the workbooks go: the group's StorageDirectory, unless the group only mails them
        /// ("EMAIL") or has no folder; DefaultFolder, the folder that is mailed, when the group mails
        /// them ("EMAIL" or "AMBOS") or has no folder.
        /// </summary>
        private List<string> TargetFolders()
        {
            string Process = Grupo == null || Grupo.Process == null ? string.Empty : Grupo.Process.ToUpper();
            var Folders = new List<string>();
            if (!Process.Contains("EMAIL") && Grupo != null && !string.IsNullOrWhiteSpace(Grupo.StorageDirectory))
                Folders.Add(Grupo.StorageDirectory);
            if (Folders.Count == 0 || Process == "AMBOS")
                Folders.Add(DefaultFolder);
            foreach (string Folder in Folders)
                Directory.CreateDirectory(Folder);
            return Folders;
        }

        public void DeleteFoldersAndFiles(string Folder)
        {
            if (Directory.Exists(Folder))
                Directory.Delete(Folder, true);
        }
    }
}
