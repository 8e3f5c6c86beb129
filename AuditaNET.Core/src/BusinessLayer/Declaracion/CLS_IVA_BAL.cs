using System;
using System.Data;
using System.Globalization;
using LORVAVEX.MINETRA.Satelites.AuditaNET.Core.DataLayer.Declaracion;

namespace LORVAVEX.MINETRA.Satelites.AuditaNET.Core.BusinessLayer.Declaracion
{
    /// <summary>
    /// The IVA of the company's CFDI: calculated per CFDI and stored, then read back by month
    /// (summary), by tax and aspect (detail) and per CFDI. A cargo is the IVA of what the company
    /// issued, acreditable that of what it received.
    /// </summary>
    public class CLS_IVA_BAL
    {
        private readonly CLS_IVA_DAL DAL = new CLS_IVA_DAL();

        /// <summary>Seconds a calculation may take.</summary>
        public int TimeoutQuery { set { DAL.TimeoutQuery = value; } }

        /// <summary>Calculates and stores the IVA of the CFDI of the period; returns the CFDI stored.</summary>
        public int StartProcessIVA(DateTime from, DateTime to)
        {
            return DAL.Calculate(from, to);
        }

        /// <summary>Takes out the data of the last sync with the SAT portal's viewers, before a new one.</summary>
        public void CleanPortalSync()
        {
            DAL.ClearBook("VisoresSAT_ENC");
            DAL.ClearBook("VisoresSATData");
        }

        /// <summary>
        /// One row per month of the year with stored IVA: MES ("03 Marzo"), ANIO, IVA_A_CARGO,
        /// IVA_ACREDITABLE, IVA_RETENIDO (withheld from what the company issued) and IVA_POR_PAGAR
        /// (a cargo less acreditable less withheld).
        /// </summary>
        public DataTable GetStoredSummaryPerMonthGrouped(int year)
        {
            DataTable table = DAL.Query(
                "SELECT MES, ANIO, SUM(CASE WHEN CFDI_ASPECTO = 'a cargo' THEN ISNULL(IVA_IMPUESTO_16, 0) + ISNULL(IVA_IMPUESTO_8, 0) ELSE 0 END) AS IVA_A_CARGO, " +
                "SUM(CASE WHEN CFDI_ASPECTO = 'acreditable' THEN ISNULL(IVA_IMPUESTO_16, 0) + ISNULL(IVA_IMPUESTO_8, 0) ELSE 0 END) AS IVA_ACREDITABLE, " +
                "SUM(CASE WHEN CFDI_ASPECTO = 'a cargo' THEN ISNULL(IVA_RETENIDO, 0) ELSE 0 END) AS IVA_RETENIDO " +
                "FROM IVA_DetalleCFDI WHERE ANIO = @p0 GROUP BY ANIO, MES ORDER BY MES", year);
            var summary = new DataTable("ResumenMensual");
            summary.Columns.Add("MES");
            summary.Columns.Add("ANIO", typeof(int));
            foreach (string column in new[] { "IVA_A_CARGO", "IVA_ACREDITABLE", "IVA_RETENIDO", "IVA_POR_PAGAR" })
                summary.Columns.Add(column, typeof(decimal));
            foreach (DataRow row in table.Rows)
            {
                decimal cargo = Convert.ToDecimal(row["IVA_A_CARGO"]), acreditable = Convert.ToDecimal(row["IVA_ACREDITABLE"]), retenido = Convert.ToDecimal(row["IVA_RETENIDO"]);
                summary.Rows.Add(Month(Convert.ToInt32(row["MES"])), year, cargo, acreditable, retenido, cargo - acreditable - retenido);
            }
            return summary;
        }

        /// <summary>The month's stored IVA by tax (IVA 16%, IVA 8%, IVA retenido), aspect and origin: MES, ANIO, IMPUESTO, CFDI_ASPECTO, CFDI_ORIGEN, IMPORTE.</summary>
        public DataTable GetStoredDetailPerTaxesGrouped(int year, int month)
        {
            DataTable table = DAL.Query(
                "SELECT 'IVA 16%' AS IMPUESTO, CFDI_ASPECTO, CFDI_ORIGEN, SUM(ISNULL(IVA_IMPUESTO_16, 0)) AS IMPORTE FROM IVA_DetalleCFDI WHERE ANIO = @p0 AND MES = @p1 GROUP BY CFDI_ASPECTO, CFDI_ORIGEN " +
                "UNION ALL SELECT 'IVA 8%', CFDI_ASPECTO, CFDI_ORIGEN, SUM(ISNULL(IVA_IMPUESTO_8, 0)) FROM IVA_DetalleCFDI WHERE ANIO = @p0 AND MES = @p1 GROUP BY CFDI_ASPECTO, CFDI_ORIGEN " +
                "UNION ALL SELECT 'IVA retenido', CFDI_ASPECTO, CFDI_ORIGEN, SUM(ISNULL(IVA_RETENIDO, 0)) FROM IVA_DetalleCFDI WHERE ANIO = @p0 AND MES = @p1 GROUP BY CFDI_ASPECTO, CFDI_ORIGEN",
                year, month);
            table.Columns.Add("MES").SetOrdinal(0);
            table.Columns.Add("ANIO", typeof(int)).SetOrdinal(1);
            foreach (DataRow row in table.Rows)
            {
                row["MES"] = Month(month);
                row["ANIO"] = year;
            }
            return table;
        }

        /// <summary>The stored IVA of each CFDI issued from one date to another, both included.</summary>
        public DataTable GetStoredDetailPerCFDI(DateTime from, DateTime to)
        {
            return DAL.GetDetailPerCFDI(from, to);
        }

        /// <summary>The grid layout of the detail per CFDI, one row per column (IVA_EstructuraDetalleCFDI).</summary>
        public DataTable GetStructureDetailPerCFDI()
        {
            return DAL.Query("SELECT FIELD_NAME, DISPLAY_NAME, VISIBLE, _INDEX, SUMMARY_FIELD_NAME, SUMMARY_FORMAT_STRING, SUMMARY_TYPE, FIELD_TYPE, FORMAT_STRING, GROUP_INDEX, GROUP_ALLOW_SUMMARY " +
                "FROM IVA_EstructuraDetalleCFDI ORDER BY ORDEN");
        }

        private static string Month(int month)
        {
            string name = new CultureInfo("es-MX").DateTimeFormat.GetMonthName(month);
            return month.ToString("00") + " " + char.ToUpper(name[0]) + name.Substring(1);
        }
    }
}
