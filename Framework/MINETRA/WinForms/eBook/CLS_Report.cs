using System.Collections;
using System.IO;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using LORVAVEX.MINETRA.CoreFoundation.eBook.BusinessLayer;
using LORVAVEX.PROCNASA;
using LORVAVEX.PROCNASA.BusinessLayer;

namespace LORVAVEX.MINETRA.WinForms.eBook
{
    /// <summary>Runs the catalogue's reports (Crystal Reports files kept in the book Reportes).</summary>
    public class CLS_Report
    {
        public string connectionString { get; set; }

        /// <summary>Loads a report file with its parameters by name; the connection is the one its tables read.</summary>
        public static ReportDocument LoadRPT(string path, Hashtable parameters, string connectionString = null)
        {
            var report = new ReportDocument();
            report.Load(path);
            if (parameters != null)
                foreach (DictionaryEntry parameter in parameters)
                    report.SetParameterValue(parameter.Key.ToString(), parameter.Value);
            return report;
        }

        /// <summary>
        /// Shows the report with the values for its parameters in order: it is written as a PDF into
        /// the temporary folder and opened. The mode 0 is the only one the screens use.
        /// </summary>
        public void PerformReport(int reportId, int mode)
        {
            PerformReport(reportId, new ArrayList(), mode);
        }

        public void PerformReport(int reportId, ArrayList values, int mode)
        {
            string path = new CLS_ReportBAL().GetRPTFilePath(Path.Combine(Application.StartupPath, "RPT"), reportId);
            using (ReportDocument report = LoadRPT(path, null, connectionString ?? GLOBAL.CONFIG.SystemConnectionString))
            {
                for (int i = 0; i < values.Count; i++)
                    report.SetParameterValue(i, values[i]);
                string pdf = Path.Combine(Path.GetTempPath(), Path.GetFileNameWithoutExtension(path) + ".pdf");
                report.ExportToDisk(ExportFormatType.PortableDocFormat, pdf);
                CLS_Excel.OpenExcelFile(pdf);
            }
        }
    }
}
