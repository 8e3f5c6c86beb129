// Stand-in for the Crystal Reports engine (CrystalDecisions.CrystalReports.Engine and
// CrystalDecisions.Shared), which cannot be had here. A ReportDocument loads a report file (.rpt)
// and keeps its parameter values; exporting writes a PDF page that names the report and lists
// those values, since the report's own layout cannot be rendered without the engine.
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using CrystalDecisions.Shared;

namespace CrystalDecisions.Shared
{
    public enum ExportDestinationType { NoDestination, DiskFile }
    public enum ExportFormatType { NoFormat, WordForWindows, PortableDocFormat }

    public class DiskFileDestinationOptions
    {
        public string DiskFileName { get; set; }
    }

    public class PdfRtfWordFormatOptions
    {
    }

    public class ExportOptions
    {
        public ExportDestinationType ExportDestinationType { get; set; }
        public ExportFormatType ExportFormatType { get; set; }
        public object ExportFormatOptions { get; set; }
        public object DestinationOptions { get; set; }
    }
}

namespace CrystalDecisions.CrystalReports.Engine
{
    public class ReportDocument : IDisposable
    {
        private readonly Dictionary<string, object> parameters = new Dictionary<string, object>();

        public string FileName { get; private set; }
        public ExportOptions ExportOptions { get; } = new ExportOptions();

        /// <summary>Loads the report file; a missing file fails as the engine does.</summary>
        public void Load(string fileName)
        {
            if (!File.Exists(fileName))
                throw new IOException(string.Format("Load report failed: {0}", fileName));
            FileName = fileName;
        }

        public void SetParameterValue(string name, object value)
        {
            parameters[name] = value;
        }

        /// <summary>Sets the report's parameter at that position.</summary>
        public void SetParameterValue(int index, object value)
        {
            parameters[string.Format("[{0}]", index)] = value;
        }

        /// <summary>Exports to the disk file of ExportOptions.DestinationOptions.</summary>
        public void Export()
        {
            ExportToDisk(ExportOptions.ExportFormatType, ((DiskFileDestinationOptions)ExportOptions.DestinationOptions).DiskFileName);
        }

        public void ExportToDisk(ExportFormatType formatType, string fileName)
        {
            if (FileName == null)
                throw new InvalidOperationException("Load report failed.");
            var table = new DataTable();
            table.Columns.Add("Parametro");
            table.Columns.Add("Valor");
            foreach (var parameter in parameters)
                table.Rows.Add(parameter.Key, Convert.ToString(parameter.Value));
            DevExpress.XtraPrinting.TableExport.ToPdf(table, fileName, Path.GetFileName(FileName));
        }

        public void Close()
        {
            parameters.Clear();
        }

        public void Dispose()
        {
            Close();
        }
    }
}
