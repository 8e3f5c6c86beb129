// Stand-in for SAP Crystal Reports for .NET (CrystalDecisions.CrystalReports.Engine and
// CrystalDecisions.Shared): the report document the programs load from an .rpt file, fill with
// parameter values and export. The report renderer cannot be had here and is not rebuilt: an
// export writes a plain-text file that names the report and lists its parameter values.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using CrystalDecisions.Shared;

namespace CrystalDecisions.Shared
{
    public enum ExportFormatType { NoFormat, CrystalReport, RichText, WordForWindows, Excel, PortableDocFormat, HTML40, ExcelRecord, Text, CharacterSeparatedValues, TabSeperatedText, EditableRTF, Xml, RPTR, ExcelWorkbook }
    public enum ExportDestinationType { NoDestination, DiskFile, ExchangeFolder, MicrosoftMail }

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
        private readonly Dictionary<string, object> Parameters = new Dictionary<string, object>();

        public string FileName { get; private set; }
        public ExportOptions ExportOptions { get; } = new ExportOptions();

        public void Load(string filename)
        {
            if (!File.Exists(filename))
                throw new FileNotFoundException(string.Format("No se encontró el reporte {0}", filename), filename);
            FileName = filename;
        }

        public void SetParameterValue(string name, object value) => Parameters[name] = value;

        /// <summary>Sets the report's parameter at that position.</summary>
        public void SetParameterValue(int index, object value) => Parameters[string.Format("[{0}]", index)] = value;

        public void ExportToDisk(ExportFormatType formatType, string fileName)
        {
            string lines = string.Join(Environment.NewLine, Parameters.Select(p => string.Format("{0} = {1}", p.Key, p.Value)));
            File.WriteAllText(fileName, string.Format("{0} ({1}){2}{3}{2}", Path.GetFileName(FileName), formatType, Environment.NewLine, lines));
        }

        /// <summary>Exports to the disk file and format that ExportOptions name.</summary>
        public void Export() => ExportToDisk(ExportOptions.ExportFormatType, ((DiskFileDestinationOptions)ExportOptions.DestinationOptions).DiskFileName);

        public void Close() => Parameters.Clear();

        public void Dispose() => Close();
    }
}
