using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using LORVAVEX.MINETRA.CoreFoundation.eBook.BusinessLayer.InternalBooks;
using LORVAVEX.MINETRA.CoreFoundation.eBook.EntityObjects;

namespace LORVAVEX.MINETRA.CoreFoundation.eBook.BusinessLayer
{
    /// <summary>The reports of the eBook (book Reportes).</summary>
    public class CLS_ReportBAL
    {
        public const string BookName = "Reportes";

        /// <summary>The report of that name, or null.</summary>
        public CLS_ReportInfo GetReport(string name)
        {
            DataTable rows = CLS_InternalBook.Find(BookName, new Dictionary<string, object> { { "Name", name } });
            return rows.Rows.Count == 0 ? null : GetReport(rows.Rows[0]);
        }

        /// <summary>The report with that Id, or null.</summary>
        public CLS_ReportInfo GetReport(int Id)
        {
            DataTable rows = CLS_InternalBook.Find(BookName, new Dictionary<string, object> { { "NUM_DOC", Id } });
            return rows.Rows.Count == 0 ? null : GetReport(rows.Rows[0]);
        }

        /// <summary>The Id of the report of that name; 0 when it is not registered.</summary>
        public int GetId(string name)
        {
            CLS_ReportInfo report = GetReport(name);
            return report == null ? 0 : report.Id;
        }

        /// <summary>The report's questions (its filters) and the table its procedure gives for the answers; not in the first commit.</summary>
        public List<CLS_ReportQuestionInfo> GetReportVariables(int id) => throw new NotImplementedException("Proceso no implementado. (En desarrollo...)");
        public DataTable GetReportTableFromStoredProcedure(CLS_ReportInfo report, System.Collections.Hashtable answers) => throw new NotImplementedException("Proceso no implementado. (En desarrollo...)");

        /// <summary>The path of the report's Crystal Reports file (its name, .rpt) in the folder, which holds the program's report files.</summary>
        public string GetRPTFilePath(string folder, int id)
        {
            CLS_ReportInfo report = GetReport(id);
            if (report == null)
                throw new Exception(string.Format("No se ha encontrado el reporte [{0}].", id));
            return Path.Combine(folder, report.Name + ".rpt");
        }

        private static CLS_ReportInfo GetReport(DataRow row)
        {
            return new CLS_ReportInfo
            {
                Id = Convert.ToInt32(row["NUM_DOC"]),
                Name = row["Name"].ToString(),
                Description = row["Description"].ToString(),
                ReportType = (CLS_ReportInfo.eReportType)Convert.ToInt32(row["ReportType"]),
                SQLStatement = row["SQLStatement"].ToString(),
                ActualizarPorChk = Convert.ToBoolean(row["ActualizarPorChk"])
            };
        }

        /// <summary>Stores the report (a new one when its Id is 0), in the caller's transaction when one is given; returns its Id.</summary>
        public int Save(CLS_ReportInfo report, SqlTransaction transaction)
        {
            report.Id = CLS_InternalBook.Save(BookName, report.Id, new Dictionary<string, object>
            {
                { "Name", report.Name }, { "Description", report.Description }, { "ReportType", (int)report.ReportType },
                { "SQLStatement", report.SQLStatement }, { "ActualizarPorChk", report.ActualizarPorChk }
            }, transaction);
            return report.Id;
        }
    }
}
