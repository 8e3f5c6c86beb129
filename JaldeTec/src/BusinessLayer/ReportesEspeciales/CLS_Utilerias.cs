using System;
using System.Data;
using System.IO;
using System.Linq;
using JaldeTec.DataLayer.ReportesEspeciales;
using LORVAVEX.PROCNASA.BackgroundTask;
using LORVAVEX.PROCNASA.BusinessLayer;
using OfficeOpenXml;

namespace JaldeTec.BusinessLayer.ReportesEspeciales
{
    /// <summary>
    /// The special reports of Quavaria: the six CFDI/IVA reports, the payment check against the
    /// SAT and the supplier compliance status. Each one is written as a workbook into the folder
    /// that the configuration names.
    /// </summary>
    public class CLS_Utilerias
    {
        /// <summary>Names of reports 0 to 5, which are also the names of their workbooks.</summary>
        public static readonly string[] ReportNames = { "ComplementosFaltantes", "CFDIDescuentosDevoluciones", "CFDIIngresos", "CFDICOMProveedoresIVA", "CFDICOMClientesIVA", "IVARetenido" };

        private string ConnectionString;

        public CLS_AssemblyManager.FeedBack AssemblyFeedBack { get; set; }

        /// <summary>An empty connection string means the project's eBook database.</summary>
        public CLS_Utilerias(string ConnectionString)
        {
            this.ConnectionString = string.IsNullOrEmpty(ConnectionString) ? LORVAVEX.PROCNASA.GLOBAL.CONFIG.SystemConnectionString : ConnectionString;
        }

        /// <summary>
        /// Runs report 0 to 5 over the previous calendar month and writes it to DirSalida. Report 0
        /// checks the UUIDs listed in column A of the workbooks in DirEntrada.
        /// </summary>
        public void ExecProcRep(CLS_BackgroundCallBack CallBack, int Report, string DirSalida, string ConnectionString, string DirEntrada, CLS_AssemblyManager.FeedBackInfo FeedBackInfo)
        {
            if (Report < 0 || Report >= ReportNames.Length)
                throw new Exception(string.Format("El reporte [{0}] no existe", Report));

            DateTime FHAFIN = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1).AddDays(-1);
            DateTime FHAINI = new DateTime(FHAFIN.Year, FHAFIN.Month, 1);
            CLS_UtileriasDAL DAL = new CLS_UtileriasDAL { AssemblyFeedBack = AssemblyFeedBack };
            DataTable Result;
            switch (Report)
            {
                case 0: Result = DAL.ComplementosFaltantes(CallBack, FHAINI, FHAFIN, ReadUUIDs(DirEntrada), ConnectionString, FeedBackInfo); break;
                case 1: Result = DAL.CFDIDescuentosDevoluciones(CallBack, FHAINI, FHAFIN, ConnectionString, FeedBackInfo); break;
                case 2: Result = DAL.CFDIIngresos(CallBack, FHAINI, FHAFIN, ConnectionString, FeedBackInfo); break;
                case 3: Result = DAL.CFDICOMProveedoresIVA(CallBack, FHAINI, FHAFIN, ConnectionString, FeedBackInfo); break;
                case 4: Result = DAL.CFDICOMClientesIVA(CallBack, FHAINI, FHAFIN, ConnectionString, FeedBackInfo); break;
                default: Result = DAL.IVARetenido(CallBack, FHAINI, FHAFIN, ConnectionString, FeedBackInfo); break;
            }

            if (Result == null)
                throw new Exception(string.Format("No se encontró contenido para el reporte {0}.", ReportNames[Report]));

            string File = WriteWorkbook(DirSalida, ReportNames[Report], Result);
            SendFeedBack(FeedBackInfo, string.Format("Reporte generado: {0}", File));
        }

        /// <summary>Checks the ERP payments of type P or C against the SAT and writes ALL, Encabezado and Detalles.</summary>
        public void ExecProcRepPago(CLS_BackgroundCallBack CallBack, CLS_AssemblyManager.FeedBackInfo FeedBackInfo, string DirSalidaPago, string FhaIni, string FhaFin, string Tipo, string RFC)
        {
            ExecProcRepPago2(CallBack, FeedBackInfo, DirSalidaPago, FhaIni, FhaFin, Tipo, RFC, "1");
        }

        /// <summary>
        /// As ExecProcRepPago; unless ShowCanceladas is "1", payments whose EstatusPagoSAT is
        /// "CANCELADO" are left out.
        /// </summary>
        public void ExecProcRepPago2(CLS_BackgroundCallBack CallBack, CLS_AssemblyManager.FeedBackInfo FeedBackInfo, string DirSalidaPago, string FhaIni, string FhaFin, string Tipo, string RFC, string ShowCanceladas)
        {
            CLS_UtileriasDAL DAL = new CLS_UtileriasDAL { AssemblyFeedBack = AssemblyFeedBack };
            DAL.VerifyDefaultStored();
            DataSet Result = DAL.CargarReporte(FhaIni, FhaFin, Tipo, RFC);
            if (ShowCanceladas != "1")
                RemoveCancelled(Result);

            string File = WriteWorkbook(DirSalidaPago, "ReportePagos_" + Tipo, Result.Tables.Cast<DataTable>().ToArray());
            SendFeedBack(FeedBackInfo, string.Format("Reporte generado: {0}", File));
        }

        /// <summary>Summary per supplier of the payment complements still missing, written by the data layer.</summary>
        public void ExecProcSupplierComplianceStatusReport(CLS_BackgroundCallBack CallBack, CLS_AssemblyManager.FeedBackInfo FeedBackInfo, string FhaIni, string FhaFin, string Tipo)
        {
            CLS_UtileriasDAL DAL = new CLS_UtileriasDAL { AssemblyFeedBack = AssemblyFeedBack };
            DataTable Result = DAL.CargarReporteEstatusDeCumplimientoDeProveedores(FhaIni, FhaFin, Tipo, ConnectionString);
            DAL.procesarResultadoEstatusDeCumplimientoDeProveedores(ref Result, Tipo);
            SendFeedBack(FeedBackInfo, "Reporte de estatus de cumplimiento generado.");
        }

        /// <summary>The non-empty cells of column A of the first sheet of each workbook in the folder, as table UUIDs.</summary>
        public static DataSet ReadUUIDs(string DirEntrada)
        {
            if (string.IsNullOrEmpty(DirEntrada) || !Directory.Exists(DirEntrada))
                throw new Exception(string.Format("No existe la carpeta de entrada: {0}", DirEntrada));

            DataTable UUIDs = new DataTable("UUIDs");
            UUIDs.Columns.Add("UUID", typeof(string));
            foreach (string File in Directory.GetFiles(DirEntrada, "*.xlsx").OrderBy(f => f))
            {
                using (var Package = new ExcelPackage(new FileInfo(File)))
                {
                    ExcelWorksheet Sheet = Package.Workbook.Worksheets.FirstOrDefault();
                    if (Sheet == null || Sheet.Dimension == null)
                        continue;
                    for (int Row = 1; Row <= Sheet.Dimension.End.Row; Row++)
                    {
                        string Value = Convert.ToString(Sheet.Cells[Row, 1].Value)?.Trim();
                        if (!string.IsNullOrEmpty(Value) && !Value.Equals("UUID", StringComparison.OrdinalIgnoreCase))
                            UUIDs.Rows.Add(Value);
                    }
                }
            }
            DataSet Result = new DataSet();
            Result.Tables.Add(UUIDs);
            return Result;
        }

        private static void RemoveCancelled(DataSet Result)
        {
            foreach (DataTable Table in Result.Tables)
            {
                if (!Table.Columns.Contains("EstatusPagoSAT"))
                    continue;
                foreach (DataRow Row in Table.Select("EstatusPagoSAT = 'CANCELADO'"))
                    Table.Rows.Remove(Row);
            }
        }

        /// <summary>Writes one sheet per table to Folder\Name_yyyyMMddHHmmss.xlsx and returns the file.</summary>
        public static string WriteWorkbook(string Folder, string Name, params DataTable[] Tables)
        {
            if (string.IsNullOrEmpty(Folder))
                throw new Exception("No se ha configurado la carpeta de salida.");
            Directory.CreateDirectory(Folder);
            string File = Path.Combine(Folder, string.Format("{0}_{1:yyyyMMddHHmmss}.xlsx", Name, DateTime.Now));
            using (var Package = new ExcelPackage())
            {
                for (int i = 0; i < Tables.Length; i++)
                {
                    string Sheet = string.IsNullOrEmpty(Tables[i].TableName) ? Name : Tables[i].TableName;
                    var Worksheet = Package.Workbook.Worksheets.Add(Sheet.Length > 31 ? Sheet.Substring(0, 31) : Sheet);
                    Worksheet.Cells["A1"].LoadFromDataTable(Tables[i], true);
                    foreach (DataColumn Column in Tables[i].Columns.Cast<DataColumn>().Where(c => c.DataType == typeof(DateTime)))
                        Worksheet.Column(Column.Ordinal + 1).Style.Numberformat.Format = "m/d/yy h:mm";
                }
                Package.SaveAs(new FileInfo(File));
            }
            return File;
        }

        private void SendFeedBack(CLS_AssemblyManager.FeedBackInfo FeedBackInfo, string Description)
        {
            if (FeedBackInfo == null || AssemblyFeedBack == null)
                return;
            FeedBackInfo.Caption = "Proceso";
            FeedBackInfo.Description = Description;
            AssemblyFeedBack.SendFeedBack(FeedBackInfo);
        }
    }
}
