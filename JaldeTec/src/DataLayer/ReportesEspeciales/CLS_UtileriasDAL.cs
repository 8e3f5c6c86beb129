using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;
using System.Text;
using LORVAVEX.MINETRA.CoreFoundation.eBOOK.BusinessLayer;
using LORVAVEX.MINETRA.CoreFoundation.eBOOK.DataLayer;
using LORVAVEX.MINETRA.Satelites.AuditaNET.Core.BusinessLayer.ERP;
using LORVAVEX.MINETRA.Satelites.AuditaNET.Core.EntityObjects.ERP;
using LORVAVEX.PROCNASA.BackgroundTask;
using LORVAVEX.PROCNASA.BusinessLayer;
using LORVAVEX.PROCNASA.DataAccess;
using static LORVAVEX.PROCNASA.GLOBAL;
using JaldeTec.Properties;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using System.IO;

namespace JaldeTec.DataLayer.ReportesEspeciales
{
    class CLS_UtileriasDAL
    {
        private string HeaderTableName = string.Empty;
        private string HTNUuidRel = string.Empty;
        private string HTPAGUUIDREL = string.Empty;
        private string HComprobantesSAT = string.Empty;
        private string HPagosPagoSAT = string.Empty;
        private string HImpRetenciones = string.Empty;
        //Nombres de tablas.
        string AUD_BookName = "gMaestraSAT";
        string AUD_UUIDRel = "UUIDRelacionadoCFDISAT";
        string AUD_PAGUUIDREL = "ComplementosPagosDoctoRelacionadoSAT";
        string AUD_ComprobantesSAT = "gComprobanteSATENC";
        string AUD_PagosPagoSAT = "ComplementosPagosPagoSAT";
        string AUD_ImpRetenciones = "Aud_ImpuestosRetenciones";

        private int[][] rangosPlantillas;
        private CLS_ConfigERPInfo Config;

        public CLS_AssemblyManager.FeedBack AssemblyFeedBack { get; set; }
        public DataTable ComplementosFaltantes(CLS_BackgroundCallBack CallBack, DateTime FHAINI, DateTime FHAFIN, DataSet UUIDList, string ConnectionString, CLS_AssemblyManager.FeedBackInfo afb = null)
        {
            // The scratch table name only has day-and-second resolution. Two runs on the same day
            // at the same second share one table, and the IF OBJECT_ID block below then just
            // empties the existing table.
            string TableName = $"CFUUIDSAT{DateTime.Now:yyyyMMdd}{DateTime.Now.Second}";
            try
            {
                // When no CallBack is given, afb and AssemblyFeedBack must both be set, or this
                // throws and the method returns null.
                if (CallBack == null)
                {
                    afb.Caption = "Proceso";
                    afb.Description = "Obteniendo registros";
                    AssemblyFeedBack.SendFeedBack(afb);
                }
                else
                {
                    CallBack.FireEvent(new CLS_BackgroundResponseInfo { StepCustom = "SETPROGMESSAGE", StrValue = "Obteniendo registros" });
                }
                CLS_EventLog.AppendToLogFile("Obteniendo registros.", Environment.CurrentDirectory);
                CLS_MAESTRA clsMaestra = new CLS_MAESTRA { ConnectionString = ConnectionString };
                HeaderTableName = clsMaestra.GetHeaderTableName(AUD_BookName);
                HTNUuidRel = clsMaestra.GetHeaderTableName(AUD_UUIDRel);
                HTPAGUUIDREL = clsMaestra.GetHeaderTableName(AUD_PAGUUIDREL);
                StringBuilder sb = new StringBuilder();
                StringBuilder sbAux = new StringBuilder();
                if (!String.IsNullOrEmpty(HeaderTableName))
                {
                    sbAux.AppendLine("IF OBJECT_ID (N'dbo." + TableName + "', N'U') IS NULL BEGIN");
                    sbAux.AppendLine("  CREATE TABLE " + TableName + "(UUID NVARCHAR(MAX))");
                    sbAux.AppendLine("END ELSE BEGIN");
                    sbAux.AppendLine("   DELETE " + TableName + ";");
                    sbAux.AppendLine("END");                    
                    SqlHelper.ExecuteNonQuery(sbAux.ToString(), ConnectionString);
                    using (SqlConnection destinationConnection = new SqlConnection(ConnectionString))
                    {
                        // UseInternalTransaction makes the bulk copy roll back as a whole if it
                        // fails, and TableLock takes a table lock while loading.
                        SqlBulkCopy bulkCopy = new SqlBulkCopy(destinationConnection, SqlBulkCopyOptions.TableLock | SqlBulkCopyOptions.FireTriggers | SqlBulkCopyOptions.UseInternalTransaction, null);
                        bulkCopy.DestinationTableName = TableName;
                        destinationConnection.Open();
                        bulkCopy.WriteToServer(UUIDList.Tables[0]);
                        destinationConnection.Close();
                    }
                    // The caller's DataSet is cleared and disposed here, so it cannot be reused
                    // after this call.
                    UUIDList.Clear();
                    UUIDList.Dispose();
                    string strTableNameAux = string.Format("REPAUXP{0}{1}{2}{3}{4}{5}", DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, DateTime.Now.Hour, DateTime.Now.Minute, DateTime.Now.Second);
                    // The rate is IVA * 100 / (Subtotal - Discount), rounded to a whole percent.
                    // For example, 160 of VAT on 1,000 with no discount gives 16. When the
                    // subtotal equals the discount, the division is by zero and the query fails.
                    sb.AppendLine("SELECT gMS.RFCEmisorSAT As RFC, gMS.RazonSocialEmisorSAT As [Nombre Proveedor], CFUS.UUID As UUID, gMS.TipoComprobanteSAT As [Tipo Comprobante], gMS.MetodoDePagoSAT As MetodoPago, MonedaSAT As Moneda, CASE WHEN gMS.TipoCambioSAT = 0 OR gMS.TipoCambioSAT IS NULL THEN 1 ELSE gMS.TipoCambioSAT END As TipoCambio, gMS.SubtotalSAT As Base, CASE WHEN gMS.IvaSAT > 0 THEN ROUND(((gMS.IvaSAT * 100) / (SubtotalSAT - DescuentoSAT)), 0) ELSE 0 END As Tasa, gMS.IvaSAT As IVA, RF.UUIDRelacionado, CASE WHEN DREL.IdDocumentoSAT IS NOT NULL THEN 'Si' ELSE 'No' END As ComplementoPago, CASE WHEN DREL.ImpSaldoInsolutoSAT IS NULL THEN gMS.TotalSAT ELSE DREL.ImpSaldoInsolutoSAT END As SaldoInsoluto, MAX(DREL.NUM_DOC) AS IdPAG");
                    sb.AppendLine("INTO " + strTableNameAux + " FROM " + HeaderTableName + " gMS LEFT OUTER JOIN " + HTNUuidRel + " RF ON gMS.UUIDSAT = RF.UUIDMaestra AND RF.NUM_DOC > 0");
                    sb.AppendLine("LEFT OUTER JOIN " + HTPAGUUIDREL + " DREL ON gMS.UUIDSAT = DREL.IdDocumentoSAT AND gMS.FolioSAT = DREL.FolioSAT AND DREL.NUM_DOC > 0");
                    sb.AppendLine("INNER JOIN " + TableName + " CFUS ON CFUS.UUID = gMS.UUIDSAT");
                    sb.AppendLine("WHERE gMS.TipoComprobanteSAT = 'ingreso' AND gMS.OrigenSAT = 'Proveedores' And gMS.CanceladoSAT = 0 AND gMS.NUM_DOC > 0");
                    // The GROUP BY removes duplicates caused by the two left joins, and MAX picks
                    // one payment document per group.
                    sb.AppendLine("GROUP BY gMS.RFCEmisorSAT, gMS.RazonSocialEmisorSAT, CFUS.UUID, gMS.TipoComprobanteSAT, gMS.MetodoDePagoSAT, gMS.MonedaSAT, gMS.TipoCambioSAT, gMS.IvaSAT, gMS.SubtotalSAT, GMS.TotalSAT, gMS.DescuentoSAT, RF.UUIDRelacionado, DREL.IdDocumentoSAT, DREL.ImpSaldoInsolutoSAT;");
                    sb.AppendLine("SELECT RFC, [Nombre Proveedor], UUID, [Tipo Comprobante], MetodoPago, Moneda, TipoCambio, Base, Tasa, IVA, UUIDRelacionado, ComplementoPago, SaldoInsoluto FROM " + strTableNameAux);
                    sb.AppendLine("DROP TABLE " + strTableNameAux + ";");
                    CLS_EventLog.AppendToLogFile("Ejecutando consulta: " + sb.ToString() + ".", Environment.CurrentDirectory);
                    DataTable dtRegs = SqlHelper.ExecuteDatatable(sb.ToString(), ConnectionString);
                    // Only rows are deleted, so the scratch table itself stays in the database
                    // after the call.
                    SqlHelper.ExecuteNonQuery("DELETE " + TableName + ";", ConnectionString);
                    if (dtRegs != null && dtRegs.Rows.Count > 0)
                    {
                        return dtRegs;
                    }
                    else
                    {
                        CLS_EventLog.AppendToLogFile("No se encontró contenido.", Environment.CurrentDirectory);
                        return null;
                    }
                }
                else
                {
                    return null;
                }
            }
            catch (Exception)
            {
                try
                {
                    SqlHelper.ExecuteNonQuery("DELETE " + TableName + ";", ConnectionString);
                }
                catch (Exception) { }
                return null;
            }
        }

        public DataTable CFDIDescuentosDevoluciones(CLS_BackgroundCallBack CallBack, DateTime FHAINI, DateTime FHAFIN, string ConnectionString, CLS_AssemblyManager.FeedBackInfo afb = null)
        {
            try
            {
                if (CallBack == null)
                {
                    afb.Caption = "Proceso";
                    afb.Description = "Obteniendo registros";
                    AssemblyFeedBack.SendFeedBack(afb);
                }
                else
                {
                    CallBack.FireEvent(new CLS_BackgroundResponseInfo { StepCustom = "SETPROGMESSAGE", StrValue = "Obteniendo registros" });
                }
                CLS_EventLog.AppendToLogFile("Obteniendo registros.", Environment.CurrentDirectory);
                CLS_MAESTRA clsMaestra = new CLS_MAESTRA { ConnectionString = ConnectionString };
                HeaderTableName = clsMaestra.GetHeaderTableName(AUD_BookName);
                HComprobantesSAT = clsMaestra.GetHeaderTableName(AUD_ComprobantesSAT);
                HTNUuidRel = clsMaestra.GetHeaderTableName(AUD_UUIDRel);
                StringBuilder sb = new StringBuilder();
                if (!String.IsNullOrEmpty(HeaderTableName))
                {
                    sb.AppendLine("SELECT gMS.RFCReceptorSAT As RFC, gMS.TipoComprobanteSAT As Tipo, gMS.FechaFacturacionSAT As FechaEmision, gMS.MonedaSAT As Moneda, gMS.TipoCambioSAT As TipoCambio, gMS.RazonSocialReceptorSAT As [Nombre Cliente], gMS.UUIDSAT As UUID, gMS.SubtotalSAT As Base, CASE WHEN gMS.IvaSAT > 0 THEN ROUND(((gMS.IvaSAT * 100) / (gMS.SubtotalSAT - gMS.DescuentoSAT)), 0) ELSE 0 END As Tasa, gMS.IvaSAT As IVA, RF.UUIDRelacionado");
                    sb.AppendLine("FROM " + HeaderTableName + " gMS LEFT OUTER JOIN " + HComprobantesSAT + " gCS ON gMS.NUM_DOC = gCS.IdgMaestraSAT");
                    sb.AppendLine("LEFT OUTER JOIN " + HTNUuidRel + " RF ON gMS.UUIDSAT = RF.UUIDMaestra AND RF.NUM_DOC > 0");
                    // Truncating FechaFacturacionSAT to the day makes both bounds inclusive for
                    // whole days. The literal is built as ISO 8601 yyyy-mm-ddThh:mm:ss, which the
                    // server reads the same under any date settings.
                    sb.AppendLine(string.Format("WHERE DATEADD(dd, 0, DATEDIFF(dd, 0, FechaFacturacionSAT)) >= '{0:D4}-{1:D2}-{2:D2}T00:00:00' AND DATEADD(dd, 0, DATEDIFF(dd, 0, FechaFacturacionSAT)) <= '{3:D4}-{4:D2}-{5:D2}T00:00:00'", FHAINI.Year, FHAINI.Month, FHAINI.Day, FHAFIN.Year, FHAFIN.Month, FHAFIN.Day));
                    sb.AppendLine("AND TipoComprobanteSAT = 'egreso' AND OrigenSAT = 'Clientes' And CanceladoSAT = 0;");
                    CLS_EventLog.AppendToLogFile("Ejecutando consulta: " + sb.ToString() + ".", Environment.CurrentDirectory);
                    DataTable dtIngeReg = SqlHelper.ExecuteDatatable(sb.ToString(), ConnectionString);
                    if (dtIngeReg != null && dtIngeReg.Rows.Count > 0)
                    {
                        return dtIngeReg;
                    }
                    else
                    {
                        CLS_EventLog.AppendToLogFile("No se encontró contenido.", Environment.CurrentDirectory);
                        return null;
                    }
                }
                else
                {
                    return null;
                }
            }
            catch (Exception)
            {
                return null;
            }
        }
        public DataTable CFDIIngresos(CLS_BackgroundCallBack CallBack, DateTime FHAINI, DateTime FHAFIN, string ConnectionString, CLS_AssemblyManager.FeedBackInfo afb = null)
        {
            try
            {
                if (CallBack == null)
                {
                    afb.Caption = "Proceso";
                    afb.Description = "Obteniendo registros";
                    AssemblyFeedBack.SendFeedBack(afb);
                }
                else
                {
                    // This method reports progress with the MENSAJEALSPLASH step and MssgGral,
                    // while the methods above use SETPROGMESSAGE and StrValue.
                    CallBack.FireEvent(new CLS_BackgroundResponseInfo { StepCustom = "MENSAJEALSPLASH", MssgGral = "Obteniendo registros" });
                }
                CLS_EventLog.AppendToLogFile("Obteniendo registros.", Environment.CurrentDirectory);
                CLS_MAESTRA clsMaestra = new CLS_MAESTRA { ConnectionString = ConnectionString };
                HeaderTableName = clsMaestra.GetHeaderTableName(AUD_BookName);
                HComprobantesSAT = clsMaestra.GetHeaderTableName(AUD_ComprobantesSAT);
                HImpRetenciones = clsMaestra.GetHeaderTableName(AUD_ImpRetenciones);
                StringBuilder sb = new StringBuilder();
                if (!String.IsNullOrEmpty(HeaderTableName))
                {
                    sb.AppendLine("SELECT gMS.RFCReceptorSAT As RFC, gMS.TipoComprobanteSAT As Tipo, gMS.MonedaSAT As Moneda, gMS.TipoCambioSAT As TipoCambio, gMS.FechaFacturacionSAT As FechaEmision, gMS.RazonSocialReceptorSAT As [Nombre Cliente], gMS.UUIDSAT As UUID, gMS.SubtotalSAT AS Base, CASE WHEN gMS.IvaSAT > 0 THEN ROUND(((gMS.IvaSAT * 100) / (gMS.SubtotalSAT - gMS.DescuentoSAT)), 0) ELSE 0 END AS Tasa, gMS.DescuentoSAT As Descuento, gMS.IvaSAT As IVA, ISNULL(IRET.Importe, 0) As [IVA Retenido]");
                    sb.AppendLine("FROM " + HeaderTableName + " gMS LEFT OUTER JOIN " + HComprobantesSAT + " gCS ON gMS.NUM_DOC = gCS.IdgMaestraSAT");
                    // Withheld IVA is summed per invoice, so each invoice appears once. ISNULL turns a
                    // missing withholding into 0.
                    sb.AppendLine("LEFT OUTER JOIN (SELECT IdComprobante, SUM(CASE WHEN Impuesto = 'IVA' OR Impuesto = '002' THEN Importe ELSE 0 END) AS Importe FROM " + HImpRetenciones + " GROUP BY IdComprobante) IRET ON gCS.NUM_DOC = IRET.IdComprobante");
                    sb.AppendLine(string.Format("WHERE DATEADD(dd, 0, DATEDIFF(dd, 0, FechaFacturacionSAT)) >= '{0:D4}-{1:D2}-{2:D2}T00:00:00' AND DATEADD(dd, 0, DATEDIFF(dd, 0, FechaFacturacionSAT)) <= '{3:D4}-{4:D2}-{5:D2}T00:00:00'", FHAINI.Year, FHAINI.Month, FHAINI.Day, FHAFIN.Year, FHAFIN.Month, FHAFIN.Day));
                    sb.AppendLine("AND TipoComprobanteSAT = 'ingreso' AND OrigenSAT = 'Clientes' And CanceladoSAT = 0;");
                    CLS_EventLog.AppendToLogFile("Ejecutando consulta: " + sb.ToString() + ".", Environment.CurrentDirectory);
                    DataTable dtIngeReg = SqlHelper.ExecuteDatatable(sb.ToString(), ConnectionString);
                    if (dtIngeReg != null && dtIngeReg.Rows.Count > 0)
                    {
                        return dtIngeReg;
                    }
                    else
                    {
                        CLS_EventLog.AppendToLogFile("No se encontró contenido.", Environment.CurrentDirectory);
                        return null;
                    }
                }
                else
                {
                    return null;
                }
            }
            catch (Exception)
            {
                return null;
            }
        }
        public DataTable CFDICOMProveedoresIVA(CLS_BackgroundCallBack CallBack, DateTime FHAINI, DateTime FHAFIN, string ConnectionString, CLS_AssemblyManager.FeedBackInfo afb = null)
        {
            try
            {
                if (CallBack == null)
                {
                    afb.Caption = "Proceso";
                    afb.Description = "Obteniendo registros";
                    AssemblyFeedBack.SendFeedBack(afb);
                }
                else
                {
                    CallBack.FireEvent(new CLS_BackgroundResponseInfo { StepCustom = "MENSAJEALSPLASH", MssgGral = "Obteniendo registros" });
                }
                CLS_EventLog.AppendToLogFile("Obteniendo registros.", Environment.CurrentDirectory);
                CLS_MAESTRA clsMaestra = new CLS_MAESTRA { ConnectionString = ConnectionString };
                HeaderTableName = clsMaestra.GetHeaderTableName(AUD_BookName);
                HComprobantesSAT = clsMaestra.GetHeaderTableName(AUD_ComprobantesSAT);
                HTPAGUUIDREL = clsMaestra.GetHeaderTableName(AUD_PAGUUIDREL);
                HPagosPagoSAT = clsMaestra.GetHeaderTableName(AUD_PagosPagoSAT);
                HTNUuidRel = clsMaestra.GetHeaderTableName(AUD_UUIDRel);
                StringBuilder sb = new StringBuilder();
                if (!String.IsNullOrEmpty(HeaderTableName))
                {
                    sb.AppendLine("DECLARE @SQL NVARCHAR(MAX)");
                    sb.AppendLine("DECLARE @AUXNAME NVARCHAR(30)");
                    // The suffix is the date in yyyymmdd format followed by the current second, so
                    // tables created in the same second on the same day collide.
                    sb.AppendLine("SET  @AUXNAME = CONVERT(VARCHAR, GETDATE(), 112) + CAST(DATEPART(SECOND, GETDATE()) AS VARCHAR)");
                    // The whole script runs as a single dynamic string, so every literal inside it
                    // doubles its quotes. The pieces '+@AUXNAME+' splice the suffix into the table
                    // names.
                    sb.AppendLine("SET @SQL =N'");
                    sb.AppendLine("BEGIN TRY");
                    sb.AppendLine("  BEGIN TRANSACTION");
                    sb.AppendLine("	--Obtenemos la tabla base.");
                    sb.AppendLine("	SELECT gMS.RFCEmisorSAT As RFC, gMS.MetodoDePagoSAT As [Metodo Pago], gMS.FormaDePagoSAT As [Forma Pago], gMS.MonedaSAT As Moneda, gMS.FechaFacturacionSAT As FechaEmision, CASE WHEN gMS.TipoCambioSAT = 0 OR gMS.TipoCambioSAT IS NULL THEN 1 ELSE gMS.TipoCambioSAT END As TipoCambio, gMS.UUIDSAT As UUID, gMS.RazonSocialEmisorSAT As [Nombre Proveedor], gCS.ReceptorUsoCFDISAT As UsoCFDI, gMS.SubtotalSAT As Base, CASE WHEN gMS.IvaSAT > 0 THEN ROUND(((gMS.IvaSAT * 100) / (gMS.SubtotalSAT - gMS.DescuentoSAT)), 0) ELSE 0 END As Tasa, gMS.IvaSAT As IVA ");
                    // Only invoices whose CFDI use is G01 or G03 are included.
                    sb.AppendLine("	INTO CFDICOMPROVIVA'+@AUXNAME+' FROM " + HeaderTableName + " gMS INNER JOIN " + HComprobantesSAT + " gCS ON gMS.NUM_DOC = gCS.IdgMaestraSAT AND (gCS.ReceptorUsoCFDISAT = ''G01'' OR gCS.ReceptorUsoCFDISAT = ''G03'') AND gCS.NUM_DOC > 0");
                    sb.AppendLine("	WHERE TipoComprobanteSAT = ''ingreso''");
                    sb.AppendLine("	AND gMS.OrigenSAT = ''Proveedores''");
                    sb.AppendLine(string.Format("	AND (DATEADD(dd, 0, DATEDIFF(dd, 0, gMS.FechaFacturacionSAT)) >= ''{0:D4}-{1:D2}-{2:D2}T00:00:00'' AND DATEADD(dd, 0, DATEDIFF(dd, 0, gMS.FechaFacturacionSAT)) <= ''{3:D4}-{4:D2}-{5:D2}T00:00:00'')", FHAINI.Year, FHAINI.Month, FHAINI.Day, FHAFIN.Year, FHAFIN.Month, FHAFIN.Day));
                    sb.AppendLine("	AND gMS.CanceladoSAT = 0");
                    sb.AppendLine("	AND gMS.NUM_DOC > 0");
                    sb.AppendLine("	ORDER BY gMS.MetodoDePagoSAT DESC;");
                    sb.AppendLine("	--Obtenemos los UUID de los pagos.");
                    // PUE invoices are paid in a single payment and show NO APLICA. Other invoices
                    // show the UUID of their payment complement, or SIN COMPLEMENTO when there is
                    // none.
                    sb.AppendLine("	SELECT tmp.RFC, tmp.[Metodo Pago], tmp.[Forma Pago], tmp.Moneda, tmp.FechaEmision, tmp.TipoCambio, tmp.UUID, tmp.UsoCFDI, tmp.[Nombre Proveedor], tmp.Base, tmp.Tasa, tmp.IVA, CASE WHEN [Metodo Pago] = ''PUE'' THEN ''NO APLICA'' ELSE ISNULL(gMS.UUIDSAT, ''SIN COMPLEMENTO'') END AS [Complemento Pago]");
                    sb.AppendLine("	INTO CFDICOMPROVIVAAUX'+@AUXNAME+' FROM CFDICOMPROVIVA'+@AUXNAME+' tmp LEFT OUTER JOIN " + HTPAGUUIDREL + " PDR ON tmp.UUID = PDR.IdDocumentoSAT");
                    sb.AppendLine("	LEFT OUTER JOIN " + HPagosPagoSAT + " PP ON PDR.OperacionIdSAT = PP.NUM_DOC");
                    sb.AppendLine("	LEFT OUTER JOIN " + HeaderTableName + " gMS ON gMS.NUM_DOC = PP.OperacionIdSAT");
                    sb.AppendLine("	GROUP BY tmp.RFC, tmp.[Metodo Pago], tmp.[Forma Pago], tmp.Moneda, tmp.FechaEmision, tmp.TipoCambio, tmp.UUID, tmp.UsoCFDI, tmp.[Nombre Proveedor], tmp.Base, tmp.Tasa, tmp.IVA, gMS.UUIDSAT;");
                    sb.AppendLine("	ALTER TABLE CFDICOMPROVIVAAUX'+@AUXNAME+' ADD [UUID Egreso Relacionado] VARCHAR(MAX);");
                    sb.AppendLine("	UPDATE tmp SET tmp.[UUID Egreso Relacionado] = ISNULL(URC.UUIDRelacionado, ''SIN UUID RELACIONADO'')");
                    sb.AppendLine("	FROM CFDICOMPROVIVAAUX'+@AUXNAME+' tmp LEFT OUTER JOIN " + HTNUuidRel + " URC ON tmp.UUID = URC.UUIDMaestra;");
                    // STUFF with FOR XML PATH joins all related values for one UUID as ", a, b"
                    // and then removes the first two characters. Each source row still yields one
                    // result row, so duplicates can remain.
                    sb.AppendLine("	SELECT RFC, [Metodo Pago], [Forma Pago], Moneda, FechaEmision, TipoCambio, UUID As [UUID Ingreso], UsoCFDI, [Nombre Proveedor], Base, Tasa, IVA, [UUID Egreso Relacionado]=STUFF(");
                    sb.AppendLine("	  (SELECT '', '' + [UUID Egreso Relacionado] AS [text()]");
                    sb.AppendLine("			FROM CFDICOMPROVIVAAUX'+@AUXNAME+' XT");
                    sb.AppendLine("			WHERE XT.UUID = T.UUID");
                    sb.AppendLine("			FOR XML PATH('''')), 1, 2, ''''),");
                    sb.AppendLine("	  [Complemento Pago]=STUFF(");
                    sb.AppendLine("	  (SELECT '', '' + [Complemento Pago] AS [text()]");
                    sb.AppendLine("			FROM CFDICOMPROVIVAAUX'+@AUXNAME+' XT");
                    sb.AppendLine("			WHERE XT.UUID = T.UUID");
                    sb.AppendLine("			FOR XML PATH('''')), 1, 2, '''')");
                    sb.AppendLine("	INTO TBLRESP'+@AUXNAME+'");
                    sb.AppendLine("	FROM CFDICOMPROVIVAAUX'+@AUXNAME+' T;");
                    // When a UUID mixes real relations with the placeholder text, the whole field
                    // is collapsed back to the placeholder.
                    sb.AppendLine("	UPDATE TBLRESP'+@AUXNAME+' SET [UUID Egreso Relacionado] = ''SIN UUID RELACIONADO'' WHERE [UUID Egreso Relacionado] LIKE ''%SIN UUID RELACIONADO,%'';");
                    sb.AppendLine("	SELECT * FROM TBLRESP'+@AUXNAME+' ORDER BY [Metodo Pago] DESC;;");
                    sb.AppendLine("	--Eliminamos la tabla.");
                    sb.AppendLine("	DROP TABLE CFDICOMPROVIVA'+@AUXNAME+';");
                    sb.AppendLine("	DROP TABLE CFDICOMPROVIVAAUX'+@AUXNAME+';");
                    sb.AppendLine("	DROP TABLE TBLRESP'+@AUXNAME+';");
                    sb.AppendLine("  COMMIT TRANSACTION");
                    sb.AppendLine("END TRY");
                    // The CATCH block rolls back without rethrowing, so an SQL failure looks like
                    // an empty result and the method returns null.
                    sb.AppendLine("BEGIN CATCH");
                    sb.AppendLine("  IF @@TRANCOUNT>0 ROLLBACK");
                    sb.AppendLine("END CATCH'");
                    sb.AppendLine("EXEC sp_executesql @sql;");
                    CLS_EventLog.AppendToLogFile("Ejecutando consulta: " + sb.ToString() + ".", Environment.CurrentDirectory);
                    DataTable dtComprasIVA = SqlHelper.ExecuteDatatable(sb.ToString(), ConnectionString);
                    if (dtComprasIVA != null && dtComprasIVA.Rows.Count > 0)
                    {
                        return dtComprasIVA;
                    }
                    else
                    {
                        CLS_EventLog.AppendToLogFile("No se encontró contenido.", Environment.CurrentDirectory);
                        return null;
                    }
                }
                else
                {
                    return null;
                }
            }
            catch (Exception)
            {
                return null;
            }
        }
        public DataTable CFDICOMClientesIVA(CLS_BackgroundCallBack CallBack, DateTime FHAINI, DateTime FHAFIN, string ConnectionString, CLS_AssemblyManager.FeedBackInfo afb = null)
        {
            try
            {
                if (CallBack == null)
                {
                    afb.Caption = "Proceso";
                    afb.Description = "Obteniendo registros";
                    AssemblyFeedBack.SendFeedBack(afb);
                }
                else
                {
                    CallBack.FireEvent(new CLS_BackgroundResponseInfo { StepCustom = "MENSAJEALSPLASH", MssgGral = "Obteniendo registros" });
                }
                CLS_EventLog.AppendToLogFile("Obteniendo registros.", Environment.CurrentDirectory);
                CLS_MAESTRA clsMaestra = new CLS_MAESTRA { ConnectionString = ConnectionString };
                HeaderTableName = clsMaestra.GetHeaderTableName(AUD_BookName);
                HComprobantesSAT = clsMaestra.GetHeaderTableName(AUD_ComprobantesSAT);
                HTPAGUUIDREL = clsMaestra.GetHeaderTableName(AUD_PAGUUIDREL);
                HPagosPagoSAT = clsMaestra.GetHeaderTableName(AUD_PagosPagoSAT);
                HTNUuidRel = clsMaestra.GetHeaderTableName(AUD_UUIDRel);
                StringBuilder sb = new StringBuilder();
                if (!String.IsNullOrEmpty(HeaderTableName))
                {
                    sb.AppendLine("DECLARE @SQL NVARCHAR(MAX)");
                    sb.AppendLine("DECLARE @AUXNAME NVARCHAR(30)");
                    sb.AppendLine("SET  @AUXNAME = CONVERT(VARCHAR, GETDATE(), 112) + CAST(DATEPART(SECOND, GETDATE()) AS VARCHAR)");
                    sb.AppendLine("SET @SQL =N'");
                    sb.AppendLine("BEGIN TRY");
                    sb.AppendLine("  BEGIN TRANSACTION");
                    sb.AppendLine("	--Obtenemos la tabla base.");
                    sb.AppendLine("	SELECT gMS.RFCReceptorSAT As RFC, gMS.MetodoDePagoSAT As [Metodo Pago], gMS.FormaDePagoSAT As [Forma Pago], gMS.MonedaSAT As Moneda, gMS.FechaTimbradoSAT As FechaEmision, CASE WHEN gMS.TipoCambioSAT = 0 OR gMS.TipoCambioSAT IS NULL THEN 1 ELSE gMS.TipoCambioSAT END As TipoCambio, gMS.UUIDSAT As UUID, gMS.RazonSocialReceptorSAT As [Nombre Cliente], gCS.ReceptorUsoCFDISAT As UsoCFDI, gMS.SubtotalSAT As Base, CASE WHEN gMS.IvaSAT > 0 THEN ROUND(((gMS.IvaSAT * 100) / (gMS.SubtotalSAT - gMS.DescuentoSAT)), 0) ELSE 0 END As Tasa, gMS.IvaSAT As IVA ");
                    sb.AppendLine("	INTO QUERY5'+@AUXNAME+' FROM " + HeaderTableName + " gMS INNER JOIN " + HComprobantesSAT + " gCS ON gMS.NUM_DOC = gCS.IdgMaestraSAT AND (gCS.ReceptorUsoCFDISAT = ''G01'' OR gCS.ReceptorUsoCFDISAT = ''G03'') AND gCS.NUM_DOC > 0");
                    sb.AppendLine("	WHERE TipoComprobanteSAT = ''ingreso'' ");
                    sb.AppendLine("	AND gMS.OrigenSAT = ''Clientes''");
                    sb.AppendLine(string.Format("	AND (DATEADD(dd, 0, DATEDIFF(dd, 0, gMS.FechaFacturacionSAT)) >= ''{0:D4}-{1:D2}-{2:D2}T00:00:00'' AND DATEADD(dd, 0, DATEDIFF(dd, 0, gMS.FechaFacturacionSAT)) <= ''{3:D4}-{4:D2}-{5:D2}T00:00:00'')", FHAINI.Year, FHAINI.Month, FHAINI.Day, FHAFIN.Year, FHAFIN.Month, FHAFIN.Day));
                    sb.AppendLine("	AND gMS.CanceladoSAT = 0");
                    sb.AppendLine("	AND gMS.NUM_DOC > 0");
                    sb.AppendLine("	ORDER BY gMS.MetodoDePagoSAT DESC;");
                    sb.AppendLine("	--Obtenemos los UUID de los pagos.");
                    sb.AppendLine("	SELECT tmp.RFC, tmp.[Metodo Pago], tmp.[Forma Pago], tmp.Moneda, tmp.FechaEmision, tmp.TipoCambio, tmp.UUID, tmp.UsoCFDI, tmp.[Nombre Cliente], tmp.Base, tmp.Tasa, tmp.IVA, CASE WHEN [Metodo Pago] = ''PUE'' THEN ''NO APLICA'' ELSE ISNULL(gMS.UUIDSAT, ''SIN COMPLEMENTO'') END AS [Complemento Pago]");
                    sb.AppendLine("	INTO QUERY5AUX'+@AUXNAME+' FROM QUERY5'+@AUXNAME+' tmp LEFT OUTER JOIN " + HTPAGUUIDREL + " PDR ON tmp.UUID = PDR.IdDocumentoSAT");
                    // This joins on PP.OperacionIdSAT, while the supplier version joins on
                    // PP.NUM_DOC.
                    sb.AppendLine("	LEFT OUTER JOIN " + HPagosPagoSAT + " PP ON PDR.OperacionIdSAT = PP.OperacionIdSAT");
                    sb.AppendLine("	LEFT OUTER JOIN " + HeaderTableName + " gMS ON gMS.NUM_DOC = PP.OperacionIdSAT");
                    sb.AppendLine("	GROUP BY tmp.RFC, tmp.[Metodo Pago], tmp.[Forma Pago], tmp.Moneda, tmp.FechaEmision, tmp.TipoCambio, tmp.UUID, tmp.UsoCFDI, tmp.[Nombre Cliente], tmp.Base, tmp.Tasa, tmp.IVA, gMS.UUIDSAT;");
                    sb.AppendLine("	ALTER TABLE QUERY5AUX'+@AUXNAME+' ADD [UUID Egreso Relacionado] VARCHAR(MAX);");
                    sb.AppendLine("	UPDATE tmp SET tmp.[UUID Egreso Relacionado] = ISNULL(URC.UUIDRelacionado, ''SIN UUID RELACIONADO'')");
                    sb.AppendLine("	FROM QUERY5AUX'+@AUXNAME+' tmp LEFT OUTER JOIN " + HTNUuidRel + " URC ON tmp.UUID = URC.UUIDMaestra;");
                    sb.AppendLine("	SELECT RFC, [Metodo Pago], [Forma Pago], Moneda, FechaEmision, TipoCambio, UUID As [UUID Ingreso], UsoCFDI, [Nombre Cliente], Base, Tasa, IVA, [UUID Egreso Relacionado]=STUFF(");
                    sb.AppendLine("	  (SELECT '', '' + [UUID Egreso Relacionado] AS [text()]");
                    sb.AppendLine("			FROM QUERY5AUX'+@AUXNAME+' XT");
                    sb.AppendLine("			WHERE XT.UUID = T.UUID");
                    sb.AppendLine("			FOR XML PATH('''')), 1, 2, ''''),");
                    sb.AppendLine("	  [Complemento Pago]=STUFF(");
                    sb.AppendLine("	  (SELECT '', '' + [Complemento Pago] AS [text()]");
                    sb.AppendLine("			FROM QUERY5AUX'+@AUXNAME+' XT");
                    sb.AppendLine("			WHERE XT.UUID = T.UUID");
                    sb.AppendLine("			FOR XML PATH('''')), 1, 2, '''')");
                    sb.AppendLine("	INTO TBLRESP'+@AUXNAME+'");
                    sb.AppendLine("	FROM QUERY5AUX'+@AUXNAME+' T");
                    sb.AppendLine("	UPDATE TBLRESP'+@AUXNAME+' SET [UUID Egreso Relacionado] = ''SIN UUID RELACIONADO'' WHERE [UUID Egreso Relacionado] LIKE ''%SIN UUID RELACIONADO,%'';");
                    sb.AppendLine("	SELECT * FROM TBLRESP'+@AUXNAME+' ORDER BY [Metodo Pago] DESC;;");
                    sb.AppendLine("	--Eliminamos la tabla.");
                    sb.AppendLine("	DROP TABLE QUERY5'+@AUXNAME+';");
                    sb.AppendLine("	DROP TABLE QUERY5AUX'+@AUXNAME+';");
                    sb.AppendLine("	DROP TABLE TBLRESP'+@AUXNAME+';");
                    sb.AppendLine("  COMMIT TRANSACTION");
                    sb.AppendLine("END TRY");
                    sb.AppendLine("BEGIN CATCH");
                    sb.AppendLine("  IF @@TRANCOUNT>0 ROLLBACK");
                    sb.AppendLine("END CATCH'");
                    sb.AppendLine("EXEC sp_executesql @sql;");
                    CLS_EventLog.AppendToLogFile("Ejecutando consulta: " + sb.ToString() + ".", Environment.CurrentDirectory);
                    DataTable dtIngeReg = SqlHelper.ExecuteDatatable(sb.ToString(), ConnectionString);
                    if (dtIngeReg != null && dtIngeReg.Rows.Count > 0)
                    {
                        return dtIngeReg;
                    }
                    else
                    {
                        return null;
                    }
                }
                else
                {
                    CLS_EventLog.AppendToLogFile("No se encontró contenido.", Environment.CurrentDirectory);
                    return null;
                }
            }
            catch (Exception)
            {
                return null;
            }
        }
        public DataTable IVARetenido(CLS_BackgroundCallBack CallBack, DateTime FHAINI, DateTime FHAFIN, string ConnectionString, CLS_AssemblyManager.FeedBackInfo afb = null)
        {
            try
            {
                if (CallBack == null)
                {
                    afb.Caption = "Proceso";
                    afb.Description = "Obteniendo registros";
                    AssemblyFeedBack.SendFeedBack(afb);
                }
                else
                {
                    CallBack.FireEvent(new CLS_BackgroundResponseInfo { StepCustom = "MENSAJEALSPLASH", MssgGral = "Obteniendo registros" });
                }
                CLS_MAESTRA clsMaestra = new CLS_MAESTRA { ConnectionString = ConnectionString };
                HeaderTableName = clsMaestra.GetHeaderTableName(AUD_BookName);
                HImpRetenciones = clsMaestra.GetHeaderTableName(AUD_ImpRetenciones);
                StringBuilder sb = new StringBuilder();
                if (!String.IsNullOrEmpty(HeaderTableName))
                {
                    sb.AppendLine("DECLARE @SQL NVARCHAR(MAX)");
                    sb.AppendLine("DECLARE @AUXNAME NVARCHAR(30)");
                    sb.AppendLine("SET  @AUXNAME = CONVERT(VARCHAR, GETDATE(), 112) + CAST(DATEPART(SECOND, GETDATE()) AS VARCHAR)");
                    sb.AppendLine("SET @SQL =N'");
                    sb.AppendLine("BEGIN TRY");
                    sb.AppendLine("  BEGIN TRANSACTION");
                    sb.AppendLine("    SELECT ");
                    sb.AppendLine("	    M.NUM_DOC,");
                    // The tax codes 002 and 001 are treated the same as the text codes IVA and
                    // ISR, so both forms are added together.
                    sb.AppendLine("	    SUM(CASE WHEN IR.IMPUESTO =''IVA'' OR IR.impuesto =''002'' THEN IR.IMPORTE ELSE 0 END) AS ''IVA_R'',");
                    sb.AppendLine("	    SUM(CASE WHEN IR.IMPUESTO =''ISR'' OR IR.impuesto =''001'' THEN IR.IMPORTE ELSE 0 END) AS ''ISR_R''");
                    sb.AppendLine("    INTO TMPTBL'+@AUXNAME+'");
                    sb.AppendLine("   FROM " + HeaderTableName + " M");
                    // The left join keeps invoices that have no withholdings, and the sums come
                    // out as 0 for them.
                    sb.AppendLine("   	LEFT JOIN " + HImpRetenciones + " IR ON IR.IDCOMPROBANTE = M.NUM_DOC");
                    sb.AppendLine("    WHERE M.TipoComprobanteSAT = ''ingreso''");
                    sb.AppendLine("    AND M.OrigenSAT = ''Clientes''");
                    sb.AppendLine(string.Format("   AND DATEADD(dd, 0, DATEDIFF(dd, 0, M.FechaFacturacionSAT)) >= ''{0:D4}-{1:D2}-{2:D2}T00:00:00'' AND DATEADD(dd, 0, DATEDIFF(dd, 0, M.FechaFacturacionSAT)) <= ''{3:D4}-{4:D2}-{5:D2}T00:00:00''", FHAINI.Year, FHAINI.Month, FHAINI.Day, FHAFIN.Year, FHAFIN.Month, FHAFIN.Day));
                    sb.AppendLine("    AND M.CanceladoSAT = 0");
                    sb.AppendLine("    GROUP BY M.NUM_DOC;");
                    sb.AppendLine("    SELECT GMS.RFCReceptorSAT As RFC, GMS.FechaFacturacionSAT As FechaEmision, GMS.MetodoDePagoSAT As [Metodo Pago], GMS.FormaDePagoSAT As [Forma Pago], GMS.MonedaSAT As Moneda, gMS.FechaTimbradoSAT As FechaTimbrado, GMS.TipoCambioSAT As TipoCambio, GMS.UUIDSAT As UUID, GMS.RazonSocialReceptorSAT As [Nombre Cliente],");
                    sb.AppendLine("    GMS.SubtotalSAT As Base, CASE WHEN GMS.IvaSAT > 0 THEN ROUND(((GMS.IvaSAT * 100) / (GMS.SubtotalSAT - GMS.DescuentoSAT)), 0) ELSE 0 END As Tasa, GMS.IvaSAT As IVA, TMP.IVA_R As IVA_Retencion, TMP.ISR_R As ISR_Retencion");
                    sb.AppendLine("    FROM TMPTBL'+@AUXNAME+' TMP");
                    sb.AppendLine("   	INNER JOIN " + HeaderTableName + " GMS ON TMP.NUM_DOC = GMS.NUM_DOC");
                    sb.AppendLine("    ORDER BY GMS.UUIDSAT ASC;");
                    sb.AppendLine("    DROP TABLE TMPTBL'+@AUXNAME+';");
                    sb.AppendLine("  COMMIT TRANSACTION");
                    sb.AppendLine("END TRY");
                    sb.AppendLine("BEGIN CATCH");
                    sb.AppendLine("  IF @@TRANCOUNT>0 ROLLBACK");
                    sb.AppendLine("END CATCH'");
                    sb.AppendLine("EXEC sp_executesql @sql;");
                    DataTable dtIngeReg = SqlHelper.ExecuteDatatable(sb.ToString(), ConnectionString);
                    if (dtIngeReg != null && dtIngeReg.Rows.Count > 0)
                    {
                        return dtIngeReg;
                    }
                    else
                    {
                        return null;
                    }
                }
                else
                {
                    return null;
                }
            }
            catch (Exception)
            {
                return null;
            }
        }

        public void VerifyDefaultStored()
        {
            if (!verifyIfStoredExists("usp_RPT_PAGOS_ERP"))
            {
                SqlHelper.ExecuteNonQuery(Resources.usp_RPT_PAGOS_ERP.ToString(), CONFIG.SystemConnectionString);
            }
            else
            {
                // Each procedure is redeployed on every call. When it already exists, the script's
                // CREATE PROCEDURE is rewritten to ALTER PROCEDURE, so the resource text must
                // contain exactly that casing.
                SqlHelper.ExecuteNonQuery(Resources.usp_RPT_PAGOS_ERP.ToString().Replace("CREATE PROCEDURE", "ALTER PROCEDURE"), CONFIG.SystemConnectionString);
            }
            if (!verifyIfStoredExists("usp_RPT_PAGOS_ERP_QUAVARIA"))
            {
                SqlHelper.ExecuteNonQuery(Resources.usp_RPT_PAGOS_ERP_QUAVARIA.ToString(), CONFIG.SystemConnectionString);
            }
            else
            {
                SqlHelper.ExecuteNonQuery(Resources.usp_RPT_PAGOS_ERP_QUAVARIA.ToString().Replace("CREATE PROCEDURE", "ALTER PROCEDURE"), CONFIG.SystemConnectionString);
            }
        }

        private bool verifyIfStoredExists(string StoredName)
        {
            try
            {
                StringBuilder SB = new StringBuilder();
                // The lookup is by name alone in sysobjects, so any object type with this name
                // counts as existing.
                SB.AppendLine("IF EXISTS (SELECT * FROM sysobjects WHERE name='" + StoredName + "') BEGIN");
                SB.AppendLine("SELECT 1");
                SB.AppendLine("END");
                SB.AppendLine("ELSE BEGIN");
                SB.AppendLine("SELECT 0");
                SB.AppendLine("END");
                return Convert.ToBoolean(SqlHelper.ExecuteScalar(SB.ToString(), CONFIG.SystemConnectionString));
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        public DataSet CargarReporte(String inicio, String final, String Tipo, String RFC)
        {
            try
            {
                Hashtable ht = new Hashtable();

                if (!string.IsNullOrEmpty(inicio) && !string.IsNullOrEmpty(final))
                {
                    DateTime fhaini = Convert.ToDateTime(inicio);
                    DateTime fhafin = Convert.ToDateTime(final);
                    // The range starts at 00:00:01, so records stamped exactly at midnight on the
                    // start day fall outside it. When either date is empty, empty strings are
                    // passed and the stored procedure decides what that means.
                    ht.Add("@FHAINI", fhaini.ToString("yyyy-MM-dd 00:00:01"));
                    ht.Add("@FHAFIN", fhafin.ToString("yyyy-MM-dd 23:59:59"));
                }
                else
                {
                    ht.Add("@FHAINI", "");
                    ht.Add("@FHAFIN", "");
                }

                ht.Add("@TIPO", Tipo);
                ht.Add("@RFC", RFC);
                DataTable dtresult = SqlHelper.GetTableFromStoredProcedure("usp_RPT_PAGOS_ERP_QUAVARIA", ht, CONFIG.SystemConnectionString, 3600);
                // The stored procedure reports errors as a result set with an ERRORMESSAGE column
                // instead of raising them. The first row is turned into an exception here.
                if (dtresult != null && dtresult.Columns.Contains("ERRORMESSAGE") && dtresult.Rows.Count > 0)
                {
                    throw new Exception($"usp_RPT_PAGOS_ERP_QUAVARIA: {dtresult.Rows[0]["ERRORMESSAGE"].ToString()}");
                }
                // procesarResultado must run before GetTableWithDetails, because the header and
                // detail split relies on the msg, Errores and template columns it adds.
                procesarResultado(ref dtresult, Tipo);
                return GetTableWithDetails(dtresult);
            }
            catch (Exception ex)
            {
                throw new Exception($"CargarDatos: {ex.Message}");
            }
        }

        public DataTable CargarReporteEstatusDeCumplimientoDeProveedores(String inicio, String final, String Tipo, string ConnectionStringFile)
        {
            try
            {
                Hashtable ht = new Hashtable();
                if (!string.IsNullOrEmpty(inicio) && !string.IsNullOrEmpty(final))
                {
                    DateTime fhaini = Convert.ToDateTime(inicio);
                    DateTime fhafin = Convert.ToDateTime(final);
                    ht.Add("@FechaInicial", fhaini.ToString("yyyy-MM-dd 00:00:00"));
                    ht.Add("@FechaFinal", fhafin.ToString("yyyy-MM-dd 23:59:59"));
                }
                else
                {
                    ht.Add("@FechaInicial", "");
                    ht.Add("@FechaFinal", "");
                }
                ht.Add("@Origen", Tipo);
                DataTable dtresult = SqlHelper.GetTableFromStoredProcedure("sp_VendorComplianceStatusWithRespectToThePayment", ht, ConnectionStringFile, 3600);
                if (dtresult != null && dtresult.Columns.Contains("ERRORMESSAGE") && dtresult.Rows.Count > 0)
                {
                    throw new Exception($"sp_VendorComplianceStatusWithRespectToThePayment: {dtresult.Rows[0]["ERRORMESSAGE"].ToString()}");
                }
                return dtresult;
            }
            catch (Exception ex)
            {
                throw new Exception($"CargarReporteEstatusDeCumplimientoDeProveedores: {ex.Message}");
            }
        }

        internal void procesarResultadoEstatusDeCumplimientoDeProveedores(ref DataTable dt, string tipoProveedor)
        {
            // Rows are totalled per supplier type, RFC and name. Convert throws if any count or
            // amount cell holds DBNull.
            var resumenPorTipo = dt.AsEnumerable()
                        .GroupBy(row => new
                        {
                            Tipo = row["TIPO_PROVEEDOR"].ToString(),
                            RFC = row["RFC_PROVEEDOR"].ToString(),
                            Nombre = row["NOMBRE O RAZON SOCIAL PROVEEDOR"].ToString()
                        })
                        .Select(g => new
                        {
                            g.Key.Tipo,
                            g.Key.RFC,
                            g.Key.Nombre,
                            NoEntregados = g.Sum(r => Convert.ToInt32(r["NO ENTREGADOS"])),
                            ConErrores = g.Sum(r => Convert.ToInt32(r["CON ERRORES"])),
                            TotalPendientes = g.Sum(r => Convert.ToInt32(r["TOTAL PENDIENTES"])),
                            Rango_0_30 = g.Sum(r => Convert.ToInt32(r["0 a 30 dias"])),
                            Rango_31_90 = g.Sum(r => Convert.ToInt32(r["31 a 90 dias"])),
                            Rango_Mas_90 = g.Sum(r => Convert.ToInt32(r["Mas de 90 dias"])),
                            MontoTotal = g.Sum(r => Convert.ToDecimal(r["MONTO PAGO PENDIENTES"]))
                        })
                        .ToList();

            using (var package = new ExcelPackage())
            {
                // Agregar la hoja de resumen al paquete.
                var wsResumen = package.Workbook.Worksheets.Add("Resumen Proveedores");
                wsResumen.Cells[1, 1].Value = "TIPO PROVEEDOR";
                wsResumen.Cells[1, 2].Value = "RFC PROVEEDOR";
                wsResumen.Cells[1, 3].Value = "NOMBRE O RAZON SOCIAL PROVEEDOR";
                wsResumen.Cells[1, 4].Value = "NO ENTREGADOS";
                wsResumen.Cells[1, 5].Value = "CON ERRORES";
                wsResumen.Cells[1, 6].Value = "TOTAL PENDIENTES";
                wsResumen.Cells[1, 7].Value = "0 a 30 días";
                wsResumen.Cells[1, 8].Value = "31 a 90 días";
                wsResumen.Cells[1, 9].Value = "Mas de 90 días";
                wsResumen.Cells[1, 10].Value = "MONTO TOTAL DE PENDIENTES";
                int filaResumen = 2;
                foreach (var resumen in resumenPorTipo)
                {
                    wsResumen.Cells[filaResumen, 1].Value = resumen.Tipo;
                    wsResumen.Cells[filaResumen, 2].Value = resumen.RFC;
                    wsResumen.Cells[filaResumen, 3].Value = resumen.Nombre;
                    wsResumen.Cells[filaResumen, 4].Value = resumen.NoEntregados;
                    wsResumen.Cells[filaResumen, 5].Value = resumen.ConErrores;
                    wsResumen.Cells[filaResumen, 6].Value = resumen.TotalPendientes;
                    wsResumen.Cells[filaResumen, 7].Value = resumen.Rango_0_30;
                    wsResumen.Cells[filaResumen, 8].Value = resumen.Rango_31_90;
                    wsResumen.Cells[filaResumen, 9].Value = resumen.Rango_Mas_90;
                    wsResumen.Cells[filaResumen, 10].Value = resumen.MontoTotal;
                    filaResumen++;
                }
                wsResumen.Cells[filaResumen, 3].Value = "TOTAL";
                // The totals row uses live SUM formulas over rows 2 through the last data row. For
                // example, 3 suppliers fill rows 2 to 4, and the formula written in row 5 is
                // SUM(D2:D4).
                wsResumen.Cells[filaResumen, 4].Formula = $"SUM(D2:D{filaResumen-1})";
                wsResumen.Cells[filaResumen, 5].Formula = $"SUM(E2:E{filaResumen - 1})";
                wsResumen.Cells[filaResumen, 6].Formula = $"SUM(F2:F{filaResumen - 1})";
                wsResumen.Cells[filaResumen, 7].Formula = $"SUM(G2:G{filaResumen - 1})";
                wsResumen.Cells[filaResumen, 8].Formula = $"SUM(H2:H{filaResumen - 1})";
                wsResumen.Cells[filaResumen, 9].Formula = $"SUM(I2:I{filaResumen - 1})";
                wsResumen.Cells[filaResumen, 10].Formula = $"SUM(J2:J{filaResumen - 1})";

                wsResumen.Cells[1, 1, 1, 10].Style.Font.Bold = true;
                wsResumen.Cells[1, 1, filaResumen, 10].AutoFitColumns();
                wsResumen.Cells[2, 10, filaResumen, 10].Style.Numberformat.Format = "$#,##0.00";
                using (var range = wsResumen.Cells[1, 1, filaResumen, 10])
                {
                    range.Style.Border.Top.Style = ExcelBorderStyle.Thin;
                    range.Style.Border.Bottom.Style = ExcelBorderStyle.Thin;
                    range.Style.Border.Left.Style = ExcelBorderStyle.Thin;
                    range.Style.Border.Right.Style = ExcelBorderStyle.Thin;
                }

                string desktopPath = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
                // The file goes to the user's desktop. The second-resolution timestamp keeps each
                // run's name distinct.
                string filePath = Path.Combine(desktopPath, $"Reporte_{tipoProveedor}_{DateTime.Now:yyyyMMddHHmmss}.xlsx");
                File.WriteAllBytes(filePath, package.GetAsByteArray());
            }
        }

        private void procesarResultado(ref DataTable datos, string tipo)
        {
            try
            {
                CargarRangos();
                // This constructs 0.1, which is the default tolerance for amount differences when
                // no configuration is loaded. For example, 100.00 against 100.05 is not flagged,
                // but 100.00 against 100.20 is.
                decimal auxsalto = new decimal(0, 0, 0, false, 1);
                DateTime VigorA = DateTime.MinValue;
                if (Config != null)
                {
                    auxsalto = Config.DiferenciaCantidades;
                    VigorA = Config.FechaEntradaVigor;
                }

                // These columns are added here, so each DataTable can pass through this method
                // only once. A second pass would throw on the duplicate column names.
                datos.Columns.Add("msg");
                datos.Columns.Add("No", typeof(int));
                datos.Columns.Add("ValidarExistencia", typeof(int));
                datos.Columns.Add("ValidarDatos", typeof(int));
                datos.Columns.Add("Notificar", typeof(bool));
                datos.Columns.Add("Plantilla1", typeof(bool));
                datos.Columns.Add("Plantilla2", typeof(bool));
                datos.Columns.Add("Plantilla3", typeof(bool));
                datos.Columns.Add("Plantilla4", typeof(bool));
                datos.Columns.Add("Plantilla5", typeof(bool));
                datos.Columns.Add("Plantilla6", typeof(bool));
                datos.Columns.Add("CorreoEnviado", typeof(bool));
                datos.Columns.Add("Errores", typeof(string));
                string msg;
                int i = 0;

                foreach (DataRow row in datos.Rows)
                {
                    row["No"] = ++i;
                    msg = string.Empty;
                    // The exist column comes from the stored procedure and marks whether a SAT
                    // payment complement matched this ERP row.
                    if (Convert.ToBoolean(row["exist"]))
                    {                        
                        // Unparseable dates are replaced with 2000-01-01 so that the later
                        // Convert.ToDateTime on FechaPago cannot throw. Such rows then look very
                        // old for the day-range checks.
                        if (!DateTime.TryParse(row["FechaFacturacion"].ToString(), out DateTime dtfecha))
                        {
                            row["FechaFacturacion"] = Convert.ToDateTime("2000-01-01");
                        }
                        if (!DateTime.TryParse(row["FechaPago"].ToString(), out dtfecha))
                        {
                            row["FechaPago"] = Convert.ToDateTime("2000-01-01");
                        }
                        if (!DateTime.TryParse(row["FechaRegistro"].ToString(), out dtfecha))
                        {
                            row["FechaRegistro"] = Convert.ToDateTime("2000-01-01");
                        }      

                        if (row["ImportePagado"] != DBNull.Value && row["ImportePagadoSAT"] != DBNull.Value)
                        {

                            decimal pagadoERP = Convert.ToDecimal(row["ImportePagado"].ToString());
                            decimal pagadoSAT = Convert.ToDecimal(row["ImportePagadoSAT"].ToString());
                            // The absolute differences are stored for display only. The flagging
                            // below uses its own comparison against the tolerance.
                            row["Dif_Pago"] = Math.Abs(pagadoERP - pagadoSAT);
                        }

                        if (row["ImporteFactura"] != DBNull.Value && row["ImporteFacturaSAT"] != DBNull.Value)
                        {

                            decimal facturaERP = Convert.ToDecimal(row["ImporteFactura"].ToString());
                            decimal facturaSAT = Convert.ToDecimal(row["ImporteFacturaSAT"].ToString());
                            row["Dif_Factura"] = Math.Abs(facturaERP - facturaSAT);
                        }

                        string msj = string.Empty;
                        string cadnameT = string.Empty;
                        if (tipo == "P")
                        {
                            if (row["RFCEmpresa"].ToString().Trim().ToUpper() != row["RFCReceptorSAT"].ToString().Trim().ToUpper())
                            {
                                msg += "RFC Receptor no coinciden| ";
                                row["Errores"] += "RFCEmpresa,RFCReceptorSAT";
                            }
                            if (row["RFC"].ToString().Trim().ToUpper() != row["RFCEmisorSAT"].ToString().Trim().ToUpper())
                            {
                                msg += "RFC Proveedor no coinciden| ";
                                row["Errores"] += "RFC,RFCEmisorSAT";
                            }
                        }
                        else
                        {
                            if (row["RFCEmpresa"].ToString().Trim().ToUpper() != row["RFCEmisorSAT"].ToString().Trim().ToUpper())
                            {
                                msg += "RFC Emisor no coinciden| ";
                                row["Errores"] += "RFCEmpresa,RFCEmisorSAT";
                            }
                            if (row["RFC"].ToString().Trim().ToUpper() != row["RFCReceptorSAT"].ToString().Trim().ToUpper())
                            {
                                msg += "RFC Cliente no coinciden| ";
                                row["Errores"] += "RFC,RFCReceptorSAT";
                            }
                        }
                        
                        msj = string.Empty;
                        cadnameT = string.Empty;
                        if (row["MonedaDR"].ToString().Trim().ToUpper() != row["MonedaDRSAT"].ToString().Trim().ToUpper())
                        {
                            msj = "Monedas no coinciden |";
                            cadnameT = $"{"MonedaDR"},MonedaDRSAT";
                        }
                        if (row["ImportePagado"].ToString().Trim() != row["ImportePagadoSAT"].ToString().Trim())
                        {
                            if (string.IsNullOrEmpty(row["ImportePagado"].ToString()))
                            {
                                msg += "No se cargo el importe pagado ";
                            }
                            if (string.IsNullOrEmpty(row["ImportePagadoSAT"].ToString()))
                            {
                                msg += "No se pudo recuperar el importe pagado ";
                            }
                            if (!string.IsNullOrEmpty(row["ImportePagado"].ToString()) && !string.IsNullOrEmpty(row["ImportePagadoSAT"].ToString()))
                            {
                                decimal auxpagado = Convert.ToDecimal(row["ImportePagado"].ToString().Trim());
                                decimal auxpagadoSAT = Convert.ToDecimal(row["ImportePagadoSAT"].ToString().Trim());
                                if (!row["MonedaDR"].ToString().Equals(row["MonedaDRSAT"].ToString()))
                                {
                                    decimal TCP = Convert.ToDecimal(row["TipoCambioDR"].ToString().Trim());
                                    // A missing SAT exchange rate counts as 1. The ERP rate is not
                                    // guarded in the same way, so an empty TipoCambioDR makes
                                    // Convert.ToDecimal throw and aborts the whole loop through
                                    // the catch.
                                    decimal TCPSAT = string.IsNullOrEmpty(row["TipoCambioDRSAT"].ToString()) ? 1 : Convert.ToDecimal(row["TipoCambioDRSAT"].ToString().Trim());
                                    decimal Pago = TCP > 0 ? TCP * auxpagado : auxpagado;
                                    decimal PagoSAT = TCPSAT > 0 ? TCPSAT * auxpagadoSAT : auxpagadoSAT;
                                    row["Dif_Factura"] = Math.Abs(Pago - PagoSAT);
                                    // Amounts in different currencies are compared after
                                    // converting both sides with their own exchange rate. A rate
                                    // of 0 or less leaves the amount unconverted. For example, 10
                                    // at rate 20 against 200 at rate 1 gives a difference of 0 and
                                    // raises no error. The converted payment difference is also
                                    // written into Dif_Factura.
                                    if (Pago != PagoSAT && auxsalto < Math.Abs(Pago - PagoSAT))
                                    {
                                        msg += "Importes Pagado no coinciden| ";
                                        row["Errores"] += $"{"ImportePagado"},ImportePagadoSAT";
                                    }
                                    else 
                                    {
                                        // This clears a currency mismatch message set earlier:
                                        // when the converted amounts agree within tolerance, a
                                        // currency difference alone is not reported.
                                        msj = string.Empty;
                                        cadnameT = string.Empty;
                                    }
                                }
                                else if (auxpagado != auxpagadoSAT && auxsalto < Math.Abs(auxpagado - auxpagadoSAT))
                                {
                                    msg += "Importes Pagado no coinciden| ";
                                    row["Errores"] += $"{"ImportePagado"},ImportePagadoSAT";
                                }
                            }                            
                        }
                        // The currency message is appended only here, after the payment-amount
                        // block, so that block can cancel it first.
                        msg += msj;                        
                        row["Errores"] += cadnameT;
                        // The invoice amount is compared only when both values are present and the
                        // ERP amount is positive. Zero or blank ERP amounts skip this check.
                        if (row["ImporteFactura"].ToString().Trim() != row["ImporteFacturaSAT"].ToString().Trim() && !string.IsNullOrEmpty(row["ImporteFactura"].ToString()) && !string.IsNullOrEmpty(row["ImporteFacturaSAT"].ToString()) && Convert.ToDecimal(row["ImporteFactura"].ToString()) > 0)
                        {
                            decimal auxfactura = Convert.ToDecimal(row["ImporteFactura"].ToString().Trim());
                            decimal auxfacturaSAT = Convert.ToDecimal(row["ImporteFacturaSAT"].ToString().Trim());
                            if (!row["MonedaDR"].ToString().Equals(row["MonedaDRSAT"].ToString()))
                            {
                                decimal TCP = Convert.ToDecimal(row["TipoCambioDR"].ToString().Trim());
                                decimal TCPSAT = string.IsNullOrEmpty(row["TipoCambioDRSAT"].ToString()) ? 1 : Convert.ToDecimal(row["TipoCambioDRSAT"].ToString().Trim());
                                decimal importeFactura = TCP > 0 ? TCP * auxfactura : auxfactura;
                                decimal importeFacturaSAT = TCPSAT > 0 ? TCPSAT * auxfacturaSAT : auxfacturaSAT;
                                if (importeFactura != importeFacturaSAT && auxsalto < Math.Abs(importeFactura - importeFacturaSAT))
                                {
                                    msg += "Importes de Facturas no coinciden| ";
                                    row["Errores"] += $"{"ImporteFactura"},ImporteFacturaSAT";
                                }
                            }
                            else if (auxfactura != auxfacturaSAT && auxsalto < Math.Abs(auxfactura - auxfacturaSAT))
                            {
                                msg += "Importes de Facturas no coinciden| ";
                                row["Errores"] += $"{"ImporteFactura"},ImporteFacturaSAT";
                            }
                        }
                        if (row["UUIDFacturaSAT"] != DBNull.Value && !string.IsNullOrEmpty(row["UUIDFacturaSAT"].ToString())
                           && row["MetodoPagoSAT"] != DBNull.Value && !string.IsNullOrEmpty(row["MetodoPagoSAT"].ToString()))
                        {
                            string MP = "PPD";
                            // When the ERP row has no payment method, it is assumed to be PPD
                            // before comparing it with the SAT value.
                            if (row["MetodoPago"] != DBNull.Value && !string.IsNullOrWhiteSpace(row["MetodoPago"].ToString()))
                            {
                                MP = Convert.ToString(row["MetodoPago"]).Trim();
                            }
                            if (MP != Convert.ToString(row["MetodoPagoSAT"]).Trim())
                            {
                                msg += "Métodos de pago no coinciden| ";
                                row["Errores"] += $"{"MetodoPago"},MetodoPagoSAT";
                            }
                        }
                        // Any mismatch found above sends the row to template 2 or 5, chosen by the
                        // age of FechaPago. The UUID comparison below runs only when every other
                        // check passed.
                        if (!string.IsNullOrEmpty(msg))
                        {
                            int auxDias = (DateTime.Today - Convert.ToDateTime(row["FechaPago"].ToString())).Days;
                            // Template ranges are indexed from zero, so rangosPlantillas[4] holds
                            // the days window for template 5. A maximum of 0 means there is no
                            // upper bound. For example, with a window of {31, 0}, a payment 400
                            // days old still matches and gets template 5.
                            if (auxDias >= rangosPlantillas[4][0] && (auxDias <= rangosPlantillas[4][1] || rangosPlantillas[4][1] == 0))
                            {
                                marcarPlantilla(row, 5);
                            }
                            else
                            {
                                marcarPlantilla(row, 2);
                            }
                        }
                        else
                        {
                            if (!row["UUIDFactura"].ToString().Trim().ToUpper().Equals(row["UUIDFacturaSAT"].ToString().Trim().ToUpper()))
                            {
                                msg += "UUID de facturas no coinciden| ";
                                row["Errores"] += $"{"UUIDFactura"},UUIDFacturaSAT";
                            }                            
                            if (string.IsNullOrEmpty(msg))
                            {
                                msg = $"OK";
                                marcarPlantilla(row, 0);
                            }
                            else
                            {
                                int auxDias = (DateTime.Today - Convert.ToDateTime(row["FechaPago"].ToString())).Days;
                                // Index 5 is the window for template 6, and a maximum of 0 means
                                // open-ended. Rows outside the window fall back to template 3.
                                if (auxDias >= rangosPlantillas[5][0] && (auxDias <= rangosPlantillas[5][1] || rangosPlantillas[5][1] == 0))
                                {
                                    marcarPlantilla(row, 6);
                                }
                                else
                                {
                                    marcarPlantilla(row, 3);
                                }
                            }
                        }
                    }
                    else
                    {
                        DateTime FechaEmi = Convert.ToDateTime(row["FechaFacturacion"].ToString());
                        // When FechaEntradaVigor is not configured, the MinValue sentinel makes
                        // every invoice require a complement. Otherwise, invoices issued before
                        // that date are exempt and take code 999.
                        if (VigorA == DateTime.MinValue || FechaEmi >= VigorA)
                        {
                            msg = "No se encontro complemento de pago";
                            int auxDias = (DateTime.Today - FechaEmi).Days;
                            // Index 3 is the window for template 4, measured from the invoice date
                            // rather than the payment date, because this row has no payment
                            // complement. A maximum of 0 means open-ended.
                            if (auxDias >= rangosPlantillas[3][0] && (auxDias <= rangosPlantillas[3][1] || rangosPlantillas[3][1] == 0))
                            {
                                marcarPlantilla(row, 4);
                            }
                            else
                            {
                                marcarPlantilla(row, 1);
                            }
                        }
                        else
                        {
                            msg = "Complemento no obligatorio para esta fecha.";
                            marcarPlantilla(row, 999);
                        }

                        // Even without a match, a SAT complement UUID shows that the complement
                        // exists, so ValidarExistencia is forced to 1 after marcarPlantilla has
                        // set it.
                        if (row["UUIDComplementoSAT"] != DBNull.Value && !string.IsNullOrEmpty(row["UUIDComplementoSAT"].ToString()))
                        {
                            row["ValidarExistencia"] = 1;
                            if (row["UUIDPago"] == DBNull.Value || string.IsNullOrEmpty(row["UUIDPago"].ToString()))
                            {
                                msg += "| UUID de Pago/Factura Pendiente.";
                            }
                            else if (row["UUIDFactura"] == DBNull.Value || string.IsNullOrEmpty(row["UUIDFactura"].ToString()))
                            {
                                msg += "| UUID de Pago/Factura Pendiente.";
                            }
                        }                        
                    }
                    row["msg"] = msg;
                }
            }
            catch (Exception ex)
            {
                throw new Exception($"procesarResultado: {ex.Message}");
            }
        }
        private DataSet GetTableWithDetails(DataTable dt)
        {
            try
            {
                DataSet ds = new DataSet();
                ds.Tables.Add(dt.Copy());
                ds.Tables[0].TableName = "ALL";

                var dt1 = dt.Copy();
                List<string> Campos = new List<string> { "SerieFactura", "FolioFactura", "UUIDFactura", "MonedaDR", "TipoCambioDR", "Parcialidad",
                "Departamento", "ReferenciaERP", "FechaRegistro", "FechaFacturacion", "ImporteFactura", "ImportePagado", "SaldoFactura","UUIDFacturaSAT", "MonedaDRSAT", "ImportePagadoSAT", "ImporteFacturaSAT", "Dif_Factura", "Dif_Pago", "msg", "Errores", "MetodoPago", "MetodoPagoSAT", "ObjetoImpDR" };

                DataColumn[] cols = new DataColumn[dt.Columns.Count];
                dt.Columns.CopyTo(cols, 0);
                // The columns are copied into an array first because dt.Columns is modified inside
                // the loop. Header fields stay in dt and detail fields go to dt1. msg and Errores
                // stay in both, and NoDocumentoPago and Comentarios also stay in dt1, so the
                // relation below can join on NoDocumentoPago.
                foreach (DataColumn c in cols)
                {
                    if (Campos.Contains(c.ColumnName))
                    {
                        if (c.ColumnName != "msg" && c.ColumnName != "Errores")
                        { dt.Columns.Remove(c.ColumnName); }
                    }
                    else
                    {
                        if (c.ColumnName != "NoDocumentoPago" && c.ColumnName != "Comentarios")
                        { dt1.Columns.Remove(c.ColumnName); }
                    }
                }
                //Se esta quitando los registros repetidos, usado en el encabezado.
                ds.Tables.Add(DeleteRepeat(dt));
                ds.Tables.Add(dt1);
                ds.Tables[1].TableName = "Encabezado";
                ds.Tables[2].TableName = "Detalles";

                // The relation is created with constraints off, so detail rows whose payment
                // number has no header do not throw.
                ds.Relations.Add(
                    new DataRelation("Facturas",
                        ds.Tables[1].Columns["NoDocumentoPago"],
                        ds.Tables[2].Columns["NoDocumentoPago"],
                        false)
                    );
                return ds;
            }
            catch (Exception ex)
            {
                throw new Exception($"GetDetails: {ex.Message}");
            }
        }
        private DataTable DeleteRepeat(DataTable dt)
        {
            try
            {
                int no = 1;
                // Header rows are grouped by payment number and take the first row's values. msg
                // and Errores are the distinct values from all invoices of the payment, joined
                // with "|". The validation flags use Min, so a single failing invoice marks the
                // whole payment as 0; the notice and its templates use Any, so that invoice's
                // notice reaches the payment too.
                var obj = (from o in dt.AsEnumerable()
                           group o by new { No = o.Field<string>("NoDocumentoPago") } into g
                           select new
                           {
                               RFCEmpresa = g.First().Field<string>("RFCEmpresa"),
                               OrigenComprobante = g.First().Field<string>("OrigenComprobante"),
                               TipoComprobante = g.First().Field<string>("TipoComprobante"),
                               NoDocumentoPago = g.First().Field<string>("NoDocumentoPago"),
                               SeriePago = g.First().Field<string>("SeriePago"),
                               UUIDPago = g.First().Field<string>("UUIDPago"),
                               Clave = g.First().Field<string>("Clave"),
                               RFC = g.First().Field<string>("RFC"),
                               RazonSocial = g.First().Field<string>("RazonSocial"),
                               FormaPago = g.First().Field<string>("FormaPago"),
                               Moneda = g.First().Field<string>("Moneda"),

                               FechaPago = Convert.ToDateTime(g.First().Field<DateTime>("FechaPago").ToString()),
                               FechaTimbradoSAT = g.First()["FechaTimbradoSAT"].ToString(),
                               FechaFacturacionSAT = g.First()["FechaFacturacionSAT"].ToString(),
                               TipoCambio = Convert.ToDouble(g.First().Field<double>("TipoCambio")),
                               MontoPago = Convert.ToDouble(g.First().Field<double>("MontoPago")),

                               exist = Convert.ToBoolean(g.First().Field<bool>("exist")),

                               IdMaestra = g.First()["IdMaestra"].ToString(),
                               Satellite = g.First()["Satellite"].ToString(),
                               UUIDComplementoSAT = g.First()["UUIDComplementoSAT"].ToString(),
                               FechaPagoSAT = g.First()["FechaPagoSAT"].ToString(),
                               RFCEmisorSAT = g.First().Field<string>("RFCEmisorSAT"),
                               NombreEmisorSAT = g.First().Field<string>("NombreEmisorSAT"),

                               RFCReceptorSAT = g.First().Field<string>("RFCReceptorSAT"),
                               MonedaSAT = g.First().Field<string>("MonedaSAT"),
                               TelefonoProveedor = g.First().Field<string>("TelefonoProveedor"),
                               TelefonoProveedor2 = g.First().Field<string>("TelefonoProveedor2"),
                               MontoPagoSAT = g.First().Field<double>("MontoPagoSAT"),
                               CorreoProveedor = g.First().Field<string>("CorreoProveedor"),

                               msg = string.Join("|", g.Select(i => i.Field<string>("msg")).Distinct()),
                               No = no++,
                               ValidarExistencia = g.Min(i => i.Field<int>("ValidarExistencia")),
                               ValidarDatos = g.Min(i => i.Field<int>("ValidarDatos")),
                               Notificar = g.Any(i => i.Field<bool>("Notificar")),
                               Plantilla1 = g.Any(i => i.Field<bool>("Plantilla1")),
                               Plantilla2 = g.Any(i => i.Field<bool>("Plantilla2")),
                               Plantilla3 = g.Any(i => i.Field<bool>("Plantilla3")),
                               Plantilla4 = g.Any(i => i.Field<bool>("Plantilla4")),
                               Plantilla5 = g.Any(i => i.Field<bool>("Plantilla5")),
                               Plantilla6 = g.Any(i => i.Field<bool>("Plantilla6")),
                               Errores = string.Join("|", g.Select(i => i.Field<string>("Errores")).Distinct())
                           });
                return ConvertToDataTable(obj);
            }
            catch (Exception ex)
            {
                throw new Exception($"DeleteRepeat: {ex.Message}");
            }

        }
        /// <summary>
        /// The columns follow the declaration order of the anonymous type's properties, which sets
        /// the column layout of the Encabezado table.
        /// </summary>
        private DataTable ConvertToDataTable<TSource>(IEnumerable<TSource> source)
        {
            PropertyInfo[] props = typeof(TSource).GetProperties();
            DataTable dt = new DataTable();
            dt.Columns.AddRange(
                props.Select(p => new DataColumn(p.Name, p.PropertyType)).ToArray()
            );
            // ToList runs the grouping query here, so the no++ counter is evaluated once per
            // group, in group order.
            source.ToList().ForEach(
                    i => dt.Rows.Add(props.Select(p => p.GetValue(i, null)).ToArray())
                );
            return dt;
        }

        private void CargarRangos()
        {
            try
            {
                Config = new CLS_ConfigERP_BAL().GetEntityObjectTopOne();

                // The array is sized from the configured template list. The checks in
                // procesarResultado read indexes 3, 4 and 5, so fewer than six templates makes
                // those reads throw.
                rangosPlantillas = new int[Config.Plantillas.Count][];
                for (int i = 0; i < Config.Plantillas.Count; i++)
                {
                    rangosPlantillas[i] = new[] { Config.Plantillas[i].DiasMinimo, Config.Plantillas[i].DiasMaximo };
                }
            }
            catch (Exception)
            {
                throw new Exception("Fallo al cargar las configuraciones");
            }
        }

        /// <summary>
        /// Every call first resets all flags and sets both validation fields to 1, so a later call
        /// fully overrides an earlier one. Code 0, or any code without a case, keeps only that
        /// reset and leaves nothing to notify. Code 999 only zeroes the validation fields.
        /// </summary>
        private void marcarPlantilla(DataRow row, int numero)
        {
            row["Plantilla1"] = false;
            row["Plantilla2"] = false;
            row["Plantilla3"] = false;
            row["Plantilla4"] = false;
            row["Plantilla5"] = false;
            row["Plantilla6"] = false;
            row["Notificar"] = false;
            row["ValidarExistencia"] = 1;
            row["ValidarDatos"] = 1;
            switch (numero)
            {
                // Templates 1 and 4 are the missing-complement cases, so existence validation is
                // 0. The other templates keep existence at 1 and mark only the data as failed.
                case 1:
                    row["Plantilla1"] = true;
                    row["Notificar"] = true;
                    row["ValidarExistencia"] = 0;
                    row["ValidarDatos"] = 0;
                    break;
                case 2:
                    row["Plantilla2"] = true;
                    row["Notificar"] = true;
                    row["ValidarExistencia"] = 1;
                    row["ValidarDatos"] = 0;
                    break;
                case 3:
                    row["Plantilla3"] = true;
                    row["Notificar"] = true;
                    row["ValidarExistencia"] = 1;
                    row["ValidarDatos"] = 0;
                    break;
                case 4:
                    row["Plantilla4"] = true;
                    row["Notificar"] = true;
                    row["ValidarExistencia"] = 0;
                    row["ValidarDatos"] = 0;
                    break;
                case 5:
                    row["Plantilla5"] = true;
                    row["Notificar"] = true;
                    row["ValidarExistencia"] = 1;
                    row["ValidarDatos"] = 0;
                    break;
                case 6:
                    row["Plantilla6"] = true;
                    row["Notificar"] = true;
                    row["ValidarExistencia"] = 1;
                    row["ValidarDatos"] = 0;
                    break;
                case 999:
                    row["ValidarExistencia"] = 0;
                    row["ValidarDatos"] = 0;
                    break;
            }
        }
    }
}
