/*
 * Reads and writes one account ledger book of currency-fluctuation rows, and builds the
 * rate-difference queries that run over it. Insert and Update pass a typed field list to the book
 * library under BookName. The read methods compose T-SQL text against HeaderTableName and a dated
 * rate table with the columns fecha and valor. The constructor resolves the connection string and
 * HeaderTableName once, and every method depends on them. Rows with an empty NoDoc act as opening
 * balances, and rows with a non-empty NoDoc and a non-zero ImporteEnMD act as movements. The
 * balance queries stage data in temp tables and then join them into the returned rows.
 */
#region "Using"
using System;
using System.Data;
using JaldeTec.EntityObjects.FluctuacionCambiaria;
using LORVAVEX.MINETRA.CoreFoundation.Common.DataLayer;
using LORVAVEX.MINETRA.CoreFoundation.eBOOK.DataLayer;
using LORVAVEX.PROCNASA.DataAccess;
using System.Collections.Generic;
#endregion

namespace JaldeTec.DataLayer.FluctacionCambiaria
{
    /// <summary>
    /// Each instance holds its connection string and its resolved table name; the query methods
    /// share no other state, so an instance can be reused across calls.
    /// </summary>
    public class CLS_Fluctuacion_DAL
    {
        /// <summary>
        /// Set only when a global connection string exists, and used once to resolve
        /// HeaderTableName.
        /// </summary>
        private CLS_MAESTRA MaestraDal;
        /// <summary>
        /// Book key passed to the book library on writes, and to CLS_MAESTRA to find the physical
        /// table that the reads query.
        /// </summary>
        public const string BookName = "FluctuacionCambiariaQuavariaCuentasMayor";

        /// <summary>
        /// Filled by the constructor from the global configuration; every query except GetCuentas
        /// runs on this value.
        /// </summary>
        public string ConnectionString { get; set; }

        /// <summary>
        /// Stays empty unless the constructor resolves it. Insert and Update check it before
        /// writing, while the read methods format it straight into SQL text.
        /// </summary>
        public string HeaderTableName = string.Empty;

        /// <summary>
        /// Copies the global system connection string when it is non-empty and resolves the header
        /// table through it. Otherwise ConnectionString stays null, MaestraDal stays null and
        /// HeaderTableName stays empty, so Insert and Update return 0.
        /// </summary>
        public CLS_Fluctuacion_DAL()
        {
            if (!String.IsNullOrEmpty(LORVAVEX.PROCNASA.GLOBAL.CONFIG.SystemConnectionString))
            {
                ConnectionString = LORVAVEX.PROCNASA.GLOBAL.CONFIG.SystemConnectionString;
                MaestraDal = new CLS_MAESTRA() { ConnectionString = ConnectionString };
                HeaderTableName = MaestraDal.GetHeaderTableName(BookName);

            }

        }

        /// <summary>
        /// Doubles every single quote so that text placed inside a '...' literal keeps its value:
        /// ab'c becomes ab''c. A null value passes through as null.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Builds one entry per column, each with a string value and a type tag (CADENA, FECHA or
        /// REAL), and returns the book library's result. A null argument or an empty
        /// HeaderTableName skips the write and returns 0.
        /// </summary>
        public int Insert(CLS_Fluctuacion_Info Fluctuacion_Info)
        {
            try
            {
                if (Fluctuacion_Info != null)
                {
                    // Every value goes through ToString, so the book receives each property's
                    // default text form, not the typed value.
                    List<CLS_FieldValues> campos = new List<CLS_FieldValues>();

                    campos.Add(new CLS_FieldValues("LibrMay", Fluctuacion_Info.LibrMay.ToString(), LORVAVEX.MINETRA.CoreFoundation.eBOOK.DataLayer.ModEnums.FieldType.CADENA));
                    campos.Add(new CLS_FieldValues("Asign", Fluctuacion_Info.Asign.ToString(), LORVAVEX.MINETRA.CoreFoundation.eBOOK.DataLayer.ModEnums.FieldType.CADENA));
                    campos.Add(new CLS_FieldValues("TxtCabDoc", Fluctuacion_Info.TxtCabDoc.ToString(), LORVAVEX.MINETRA.CoreFoundation.eBOOK.DataLayer.ModEnums.FieldType.CADENA));
                    campos.Add(new CLS_FieldValues("Referencia", Fluctuacion_Info.Referencia.ToString(), LORVAVEX.MINETRA.CoreFoundation.eBOOK.DataLayer.ModEnums.FieldType.CADENA));
                    campos.Add(new CLS_FieldValues("NoDoc", Fluctuacion_Info.NoDoc.ToString(), LORVAVEX.MINETRA.CoreFoundation.eBOOK.DataLayer.ModEnums.FieldType.CADENA));
                    campos.Add(new CLS_FieldValues("Clase", Fluctuacion_Info.Clase.ToString(), LORVAVEX.MINETRA.CoreFoundation.eBOOK.DataLayer.ModEnums.FieldType.CADENA));
                    campos.Add(new CLS_FieldValues("FechaDoc", Fluctuacion_Info.FechaDoc.ToString(), LORVAVEX.MINETRA.CoreFoundation.eBOOK.DataLayer.ModEnums.FieldType.FECHA));
                    campos.Add(new CLS_FieldValues("CT", Fluctuacion_Info.CT.ToString(), LORVAVEX.MINETRA.CoreFoundation.eBOOK.DataLayer.ModEnums.FieldType.CADENA));
                    campos.Add(new CLS_FieldValues("ImporteEnML", Fluctuacion_Info.ImporteEnML.ToString(), LORVAVEX.MINETRA.CoreFoundation.eBOOK.DataLayer.ModEnums.FieldType.REAL));
                    campos.Add(new CLS_FieldValues("ImporteEnMD", Fluctuacion_Info.ImporteEnMD.ToString(), LORVAVEX.MINETRA.CoreFoundation.eBOOK.DataLayer.ModEnums.FieldType.CADENA));
                    campos.Add(new CLS_FieldValues("TpCambio", Fluctuacion_Info.TpCambio.ToString(), LORVAVEX.MINETRA.CoreFoundation.eBOOK.DataLayer.ModEnums.FieldType.CADENA));
                    campos.Add(new CLS_FieldValues("Mon", Fluctuacion_Info.Mon.ToString(), LORVAVEX.MINETRA.CoreFoundation.eBOOK.DataLayer.ModEnums.FieldType.CADENA));
                    campos.Add(new CLS_FieldValues("DocComp", Fluctuacion_Info.DocComp.ToString(), LORVAVEX.MINETRA.CoreFoundation.eBOOK.DataLayer.ModEnums.FieldType.CADENA));
                    campos.Add(new CLS_FieldValues("CtaCP", Fluctuacion_Info.CtaCP.ToString(), LORVAVEX.MINETRA.CoreFoundation.eBOOK.DataLayer.ModEnums.FieldType.CADENA));
                    campos.Add(new CLS_FieldValues("UsuarioFluc", Fluctuacion_Info.UsuarioFluc.ToString(), LORVAVEX.MINETRA.CoreFoundation.eBOOK.DataLayer.ModEnums.FieldType.CADENA));
                    campos.Add(new CLS_FieldValues("TCDic", Fluctuacion_Info.TCDic.ToString(), LORVAVEX.MINETRA.CoreFoundation.eBOOK.DataLayer.ModEnums.FieldType.CADENA));
                    campos.Add(new CLS_FieldValues("ImporteMN", Fluctuacion_Info.ImporteMN.ToString(), LORVAVEX.MINETRA.CoreFoundation.eBOOK.DataLayer.ModEnums.FieldType.REAL));
                    campos.Add(new CLS_FieldValues("EfectoPorDev", Fluctuacion_Info.EfectoPorDev.ToString(), LORVAVEX.MINETRA.CoreFoundation.eBOOK.DataLayer.ModEnums.FieldType.REAL));
                    // Without a resolved header table nothing is written, and control falls
                    // through to return 0.
                    if (!string.IsNullOrEmpty(HeaderTableName))
                    {
                        return Functions.InsertinBook(BookName, campos, null, ConnectionString);
                    }
                }
            }
            catch (Exception ex)
            {
                // Rethrows as a plain Exception that carries only the message, so the original
                // exception type and stack trace do not reach the caller.
                throw new Exception(ex.Message);
            }
            // Reached only when no write was attempted, so 0 here also covers a null argument.
            return 0;
        }

        /// <summary>
        /// Builds a field list like Insert's and sends it to UpdateinBook with Fluctuacion_Info.Id
        /// as the row key. Null input or an empty HeaderTableName returns 0; exceptions are
        /// rethrown with only their message.
        /// </summary>
        public int Update(CLS_Fluctuacion_Info Fluctuacion_Info)
        {
            try
            {
                if (Fluctuacion_Info != null)
                {
                    List<CLS_FieldValues> campos = new List<CLS_FieldValues>();

                    campos.Add(new CLS_FieldValues("LibrMay", Fluctuacion_Info.LibrMay.ToString(), LORVAVEX.MINETRA.CoreFoundation.eBOOK.DataLayer.ModEnums.FieldType.CADENA));
                    campos.Add(new CLS_FieldValues("Asign", Fluctuacion_Info.Asign.ToString(), LORVAVEX.MINETRA.CoreFoundation.eBOOK.DataLayer.ModEnums.FieldType.CADENA));
                    campos.Add(new CLS_FieldValues("TxtCabDoc", Fluctuacion_Info.TxtCabDoc.ToString(), LORVAVEX.MINETRA.CoreFoundation.eBOOK.DataLayer.ModEnums.FieldType.CADENA));
                    campos.Add(new CLS_FieldValues("Referencia", Fluctuacion_Info.Referencia.ToString(), LORVAVEX.MINETRA.CoreFoundation.eBOOK.DataLayer.ModEnums.FieldType.CADENA));
                    campos.Add(new CLS_FieldValues("NoDoc", Fluctuacion_Info.NoDoc.ToString(), LORVAVEX.MINETRA.CoreFoundation.eBOOK.DataLayer.ModEnums.FieldType.CADENA));
                    campos.Add(new CLS_FieldValues("Clase", Fluctuacion_Info.Clase.ToString(), LORVAVEX.MINETRA.CoreFoundation.eBOOK.DataLayer.ModEnums.FieldType.CADENA));
                    campos.Add(new CLS_FieldValues("FechaDoc", Fluctuacion_Info.FechaDoc.ToString(), LORVAVEX.MINETRA.CoreFoundation.eBOOK.DataLayer.ModEnums.FieldType.FECHA));
                    campos.Add(new CLS_FieldValues("CT", Fluctuacion_Info.CT.ToString(), LORVAVEX.MINETRA.CoreFoundation.eBOOK.DataLayer.ModEnums.FieldType.REAL));
                    campos.Add(new CLS_FieldValues("ImporteEnML", Fluctuacion_Info.ImporteEnML.ToString(), LORVAVEX.MINETRA.CoreFoundation.eBOOK.DataLayer.ModEnums.FieldType.REAL));
                    campos.Add(new CLS_FieldValues("ImporteEnMD", Fluctuacion_Info.ImporteEnMD.ToString(), LORVAVEX.MINETRA.CoreFoundation.eBOOK.DataLayer.ModEnums.FieldType.CADENA));
                    campos.Add(new CLS_FieldValues("TpCambio", Fluctuacion_Info.TpCambio.ToString(), LORVAVEX.MINETRA.CoreFoundation.eBOOK.DataLayer.ModEnums.FieldType.CADENA));
                    campos.Add(new CLS_FieldValues("Mon", Fluctuacion_Info.Mon.ToString(), LORVAVEX.MINETRA.CoreFoundation.eBOOK.DataLayer.ModEnums.FieldType.CADENA));
                    campos.Add(new CLS_FieldValues("DocComp", Fluctuacion_Info.DocComp.ToString(), LORVAVEX.MINETRA.CoreFoundation.eBOOK.DataLayer.ModEnums.FieldType.CADENA));
                    campos.Add(new CLS_FieldValues("CtaCP", Fluctuacion_Info.CtaCP.ToString(), LORVAVEX.MINETRA.CoreFoundation.eBOOK.DataLayer.ModEnums.FieldType.CADENA));
                    campos.Add(new CLS_FieldValues("UsuarioFluc", Fluctuacion_Info.UsuarioFluc.ToString(), LORVAVEX.MINETRA.CoreFoundation.eBOOK.DataLayer.ModEnums.FieldType.CADENA));
                    campos.Add(new CLS_FieldValues("TCDic", Fluctuacion_Info.TCDic.ToString(), LORVAVEX.MINETRA.CoreFoundation.eBOOK.DataLayer.ModEnums.FieldType.CADENA));
                    campos.Add(new CLS_FieldValues("ImporteMN", Fluctuacion_Info.ImporteMN.ToString(), LORVAVEX.MINETRA.CoreFoundation.eBOOK.DataLayer.ModEnums.FieldType.REAL));
                    campos.Add(new CLS_FieldValues("EfectoPorDev", Fluctuacion_Info.EfectoPorDev.ToString(), LORVAVEX.MINETRA.CoreFoundation.eBOOK.DataLayer.ModEnums.FieldType.REAL));
                    if (!string.IsNullOrEmpty(HeaderTableName))
                    {
                        return Functions.UpdateinBook(BookName, campos, null, Fluctuacion_Info.Id, ConnectionString);
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
            return 0;
        }

        /// <summary>
        /// Marks a row deleted by negating its NUM_DOC instead of removing it: Id 42 becomes -42,
        /// so a second call with 42 matches nothing.
        /// </summary>
        public int Delete(int Id)
        {
            // The int returned is whatever SqlHelper.ExecuteNonQuery yields for this batch,
            // converted with Convert.ToInt32.
            return Convert.ToInt32(LORVAVEX.PROCNASA.DataAccess.SqlHelper.ExecuteNonQuery(string.Format("UPDATE {0} SET NUM_DOC = NUM_DOC * -1 WHERE NUM_DOC = {1}; SELECT @@RowCount ", HeaderTableName, Id), ConnectionString));
        }

        /// <summary>
        /// Returns the opening-balance row of account libmayor for year año. The row carries a
        /// starting rate (TipoCambioTC), a comparison rate (TCSig), their difference and TotalTC,
        /// which is ImporteEnMD times that difference. Two lookups pick one of four SQL texts:
        /// existmov decides on which date the comparison rate is taken, and existtdc decides where
        /// the starting rate comes from.
        /// </summary>
        public DataTable GetDataTableSaldoInit(string libmayor, int año)
        {
            string _datostcinit = "";
            string _final = "";


            // Empty means the year has no movement rows with a non-zero ImporteEnMD. MIN then
            // yields NULL, which reaches this check as null or as empty text.
            if (string.IsNullOrEmpty(existmov(libmayor, año)))
            {
                // Empty means the year's earliest opening row has no stored TpCambio, or there is
                // no such row, so the starting rate has to come from the rate table.
                if (string.IsNullOrEmpty(existtdc(libmayor, año)))
                {
                    // Puts the second most recent rate of the previous year into #TDC. For año
                    // 2024, the rates dated in 2023 are ranked by fecha descending and row 2 is
                    // kept. libmay is set to libmayor so the join to the opening row matches, and
                    // TpCambio is reported as 0.
                    _datostcinit = string.Format(" \r\n                \r\n                \r\n\r\n                SELECT \r\n\t\t\t\tfecha, \r\n\t\t\t\tvalor, \r\n\t\t\t\t'{0}' as libmay\r\n\t\t\t\tinto #TDC\r\n\t\t\tFROM (\r\n\t\t\t\tSELECT \r\n\t\t\t\t\ttc.fecha, \r\n\t\t\t\t\ttc.valor, \r\n\t\t\t\t\t'' AS libmay,\r\n\t\t\t\t\tROW_NUMBER() OVER (ORDER BY tc.fecha DESC) AS row_num\r\n\t\t\t\tFROM \r\n\t\t\t\t\ttipos_de_cambios_quavaria tc\r\n\t\t\t\tWHERE \r\n\t\t\t\t\tYEAR(tc.fecha) = {1}\r\n\t\t\t) AS RankedData\r\n\t\t\tWHERE \r\n\t\t\t\trow_num = 2;\r\n\r\n                    SELECT \r\n                    TOP 1 F.LibrMay, F.Asign, F.TxtCabDoc, \r\n                    F.Referencia, F.NoDoc, f.Clase, f.CT, f.ImporteEnMD, \r\n                    0 as TpCambio, f.Mon, f.DocComp, f.CtaCP, f.UsuarioFluc, \r\n                    f.TCDic, f.FechaDoc, f.ImporteEnML, f.ImporteMN, f.EfectoPorDev, TC.fecha as FechaTC, tc.valor as TipoCambioTC\r\n                INTO #fechainicial\r\n                FROM \r\n                {2} F\r\n                INNER JOIN \r\n                    #TDC TC \r\n                    ON TC.libmay = F.LibrMay\r\n                WHERE \r\n                    F.LibrMay = '{3}' \r\n                    AND F.NoDoc = ''\r\n                    and YEAR(FechaDoc) = {4};\r\n\r\n                   drop table #TDC\r\n                    ", EscapeSql(libmayor), (año - 1), HeaderTableName, EscapeSql(libmayor), año);
                }
                else
                {
                    // The opening row already has a rate, so it is kept as TipoCambioTC. The join
                    // to the rate table on valor = TpCambio supplies FechaTC as the date of a rate
                    // with that value. If the rate table holds no equal value, the row drops out
                    // of the result.
                    _datostcinit = string.Format(@" SELECT 
                    TOP 1 F.LibrMay, F.Asign, F.TxtCabDoc, 
                    F.Referencia, F.NoDoc, f.Clase, f.CT, f.ImporteEnMD, 
                    f.TpCambio, f.Mon, f.DocComp, f.CtaCP, f.UsuarioFluc, 
                    f.TCDic, f.FechaDoc, f.ImporteEnML, f.ImporteMN, f.EfectoPorDev, TC.fecha as FechaTC, f.TpCambio as TipoCambioTC
                INTO #fechainicial
                FROM 
                {0} F
                INNER JOIN 
                    tipos_de_cambios_quavaria TC 
                    ON TC.valor = F.TpCambio
                WHERE 
                    F.LibrMay = '{1}' 
                    AND F.NoDoc = ''
                    and YEAR(FechaDoc) = {2};", HeaderTableName, EscapeSql(libmayor), año);
                }


                // With no movements, the comparison date is January 1 of año (for example
                // 2024-01-01), and it is set only when an opening row exists. TCSig is the latest
                // rate on or before that date. The text in {4} must create #fechainicial before
                // the final SELECT reads it. Both sides carry '' in the join key, so the opening
                // row pairs with that one rate. For example, ImporteEnMD 1000, TipoCambioTC 17.5
                // and TCSig 18.0 give DevaluacionTC 0.5 and TotalTC 500.
                _final = string.Format(@"

                    SELECT 
                    top 1 '{0}-01-01' AS fecha_modificada,
                    '' as no
                INTO #fechaanterior
                FROM 
                    {1}
                WHERE 
                    NoDoc = '' and LibrMay = '{2}' and YEAR(FechaDoc) = {3} 

                SELECT 
                    top 1 tc.fecha, tc.valor, '' as no 
                INTO #datostcinit 
                FROM tipos_de_cambios_quavaria tc
				where tc.fecha <= (select fecha_modificada from #fechaanterior) ORDER BY tc.fecha DESC

               {4}

                SELECT    
                    top 1 F.LibrMay, F.Asign, F.TxtCabDoc, 
                    F.Referencia, F.NoDoc, f.Clase, f.FechaDoc, f.CT, f.ImporteEnML, f.ImporteEnMD, 
                    f.TpCambio, f.Mon, f.DocComp, f.CtaCP, f.UsuarioFluc, 
                    f.TCDic, f.ImporteMN, f.EfectoPorDev, f.FechaTC,f.TipoCambioTC, dti.valor as TCSig, dti.fecha as FechaTCSig, CAST(dti.valor-f.TipoCambioTC AS float) AS DevaluacionTC, CAST(ImporteEnMD AS float) as SumaMD, CAST(ImporteEnMD AS float)*CAST(dti.valor-f.TipoCambioTC AS float) as TotalTC
                FROM #fechainicial f
                INNER JOIN #datostcinit dti 
                    ON dti.no = F.NoDoc;

                DROP TABLE #fechaanterior;
                DROP TABLE #datostcinit;
                DROP TABLE #fechainicial;", año, HeaderTableName, EscapeSql(libmayor), año, _datostcinit);
            }
            else
            {
                // The same two starting-rate sources as in the branch above; only the comparison
                // date differs here.
                if (string.IsNullOrEmpty(existtdc(libmayor, año)))
                {
                    _datostcinit = string.Format(" \r\n                SELECT \r\n\t\t\t\tfecha, \r\n\t\t\t\tvalor, \r\n\t\t\t\t'{0}' as libmay\r\n\t\t\t\tinto #TDC\r\n\t\t\tFROM (\r\n\t\t\t\tSELECT \r\n\t\t\t\t\ttc.fecha, \r\n\t\t\t\t\ttc.valor, \r\n\t\t\t\t\t'' AS libmay,\r\n\t\t\t\t\tROW_NUMBER() OVER (ORDER BY tc.fecha DESC) AS row_num\r\n\t\t\t\tFROM \r\n\t\t\t\t\ttipos_de_cambios_quavaria tc\r\n\t\t\t\tWHERE \r\n\t\t\t\t\tYEAR(tc.fecha) = {1}\r\n\t\t\t) AS RankedData\r\n\t\t\tWHERE \r\n\t\t\t\trow_num = 2;\r\n\r\n                    SELECT \r\n                    TOP 1 F.LibrMay, F.Asign, F.TxtCabDoc, \r\n                    F.Referencia, F.NoDoc, f.Clase, f.CT, f.ImporteEnMD, \r\n                    0 as TpCambio, f.Mon, f.DocComp, f.CtaCP, f.UsuarioFluc, \r\n                    f.TCDic, f.FechaDoc, f.ImporteEnML, f.ImporteMN, f.EfectoPorDev, TC.fecha as FechaTC, tc.valor as TipoCambioTC\r\n                INTO #fechainicial\r\n                FROM \r\n                {2} F\r\n                INNER JOIN \r\n                    #TDC TC \r\n                    ON TC.libmay = F.LibrMay\r\n                WHERE \r\n                    F.LibrMay = '{3}' \r\n                    AND F.NoDoc = ''\r\n                    and YEAR(FechaDoc) = {4};\r\n\r\n                   drop table #TDC\r\n                    ", EscapeSql(libmayor), (año - 1), HeaderTableName, EscapeSql(libmayor), año);
                }
                else
                {
                    _datostcinit = string.Format(@" SELECT 
                    TOP 1 F.LibrMay, F.Asign, F.TxtCabDoc, 
                    F.Referencia, F.NoDoc, f.Clase, f.CT, f.ImporteEnMD, 
                    f.TpCambio, f.Mon, f.DocComp, f.CtaCP, f.UsuarioFluc, 
                    f.TCDic, f.FechaDoc, f.ImporteEnML, f.ImporteMN, f.EfectoPorDev, TC.fecha as FechaTC, f.TpCambio as TipoCambioTC
                INTO #fechainicial
                FROM 
                {0} F
                INNER JOIN 
                    tipos_de_cambios_quavaria TC 
                    ON TC.valor = F.TpCambio
                WHERE 
                    F.LibrMay = '{1}' 
                    AND F.NoDoc = ''
                    and YEAR(FechaDoc) = {2};", HeaderTableName, EscapeSql(libmayor), año);
                }

                // With movements, the comparison date is the day before the year's first movement
                // with a non-zero ImporteEnMD. A first movement on 2024-02-10 gives 2024-02-09,
                // and TCSig is the latest rate dated on or before that day.
                _final = string.Format(@"
                SELECT 
                    top 1 DATEADD(DAY, -1, MIN(FechaDoc)) AS fecha_modificada,
                    '' as no
                INTO #fechaanterior
                FROM 
                    {0}
                WHERE 
                    NoDoc <> '' and LibrMay = '{1}' and YEAR(FechaDoc) = {2} and CAST(ImporteEnMD  AS float) <> 0

                SELECT 
                    top 1 tc.fecha, tc.valor, '' as no 
                INTO #datostcinit 
                FROM tipos_de_cambios_quavaria tc
				where tc.fecha <= (select fecha_modificada from #fechaanterior) ORDER BY tc.fecha DESC

               {3}

                SELECT    
                    top 1 F.LibrMay, F.Asign, F.TxtCabDoc, 
                    F.Referencia, F.NoDoc, f.Clase, f.FechaDoc, f.CT, f.ImporteEnML, f.ImporteEnMD, 
                    f.TpCambio, f.Mon, f.DocComp, f.CtaCP, f.UsuarioFluc, 
                    f.TCDic, f.ImporteMN, f.EfectoPorDev, f.FechaTC,f.TipoCambioTC, dti.valor as TCSig, dti.fecha as FechaTCSig, CAST(dti.valor-f.TipoCambioTC AS float) AS DevaluacionTC, CAST(ImporteEnMD AS float) as SumaMD, CAST(ImporteEnMD AS float)*CAST(dti.valor-f.TipoCambioTC AS float) as TotalTC
                FROM #fechainicial f
                INNER JOIN #datostcinit dti 
                    ON dti.no = F.NoDoc;

                DROP TABLE #fechaanterior;
                DROP TABLE #datostcinit;
                DROP TABLE #fechainicial;
            ", HeaderTableName, EscapeSql(libmayor), año, _datostcinit);
            }

            // Every branch ends in one batch whose final SELECT takes TOP 1, so the table holds at
            // most one row.
            return SqlHelper.ExecuteDatatable(_final, ConnectionString, 999);
        }


        /// <summary>
        /// Returns the TpCambio text of the earliest opening row (NoDoc = '') for that account and
        /// year, or null when no row exists. It resolves the header table name again through
        /// CLS_MAESTRA rather than using the field.
        /// </summary>
        private string existtdc(string libmayor, int año)
        {
            string header = new CLS_MAESTRA() { ConnectionString = ConnectionString }.GetHeaderTableName(BookName);

            // Ordering by FechaDoc ascending makes the earliest opening row of the year decide the
            // result when there are several.
            object response = SqlHelper.ExecuteScalar(string.Format("SELECT top 1 TpCambio FROM  {0} WHERE NoDoc = '' and LibrMay = '{1}' and YEAR(FechaDoc) = {2} ORDER BY FechaDoc asc", header, EscapeSql(libmayor), año), ConnectionString, 999);

            if (response == null)
            {
                return null;
            }

            return response.ToString();
        }


        /// <summary>
        /// Returns, as text, the day before the earliest movement date for that account and year.
        /// GetDataTableSaldoInit only tests whether this result is empty.
        /// </summary>
        private string existmov(string libmayor, int anio)
        {
            string header = new CLS_MAESTRA() { ConnectionString = ConnectionString }.GetHeaderTableName(BookName);

            // MIN over zero rows still returns one row holding NULL, so "no movements" shows up as
            // a NULL value and not as a missing row.
            object response = SqlHelper.ExecuteScalar(string.Format(@"                
                    SELECT 
                    top 1 DATEADD(DAY, -1, MIN(FechaDoc)) AS fecha_modificada
                FROM 
                    {0}
                WHERE 
                    NoDoc <> '' and LibrMay = '{1}' and YEAR(FechaDoc) = {2} and CAST(ImporteEnMD  AS float) <> 0", header, EscapeSql(libmayor), anio), ConnectionString, 999);

            // Covers a null scalar only; a NULL column value falls through to ToString.
            if (response == null)
            {
                return null;
            }

            return response.ToString();
        }

        /// <summary>
        /// Returns the movement rows dated exactly on fecha, each paired with TCSig. TCSig is the
        /// latest rate on or before the day before the next movement after fecha. The caller
        /// supplies the starting rate tc and its date fechainittc. For example, fecha 2024-03-05
        /// with the next movement on 2024-03-12 takes the latest rate up to 2024-03-11. If there is
        /// no later movement, the date is NULL, no rate is found and the inner join returns no
        /// rows. SumaMD and TotalTC come back as 0.
        /// </summary>
        public DataTable GetDataTableSaldo(string libmayor, DateTime fecha, DateTime fechainittc, string tc)
        {
            // The join key FechaCuenta is fecha formatted as yyyy-MM-dd, so every row of that day
            // matches the same single rate row.
            return SqlHelper.ExecuteDatatable(string.Format(@"
                SELECT 
                    DATEADD(DAY, -1, MIN(FechaDoc)) AS fecha_modificada,
                    '' as no,
	'{0:yyyy-MM-dd}' as FechaCuenta
                INTO #fechaanterior
                FROM 
                    {1}
                WHERE 
                    NoDoc <> '' and LibrMay = '{2}' and FechaDoc >'{3:yyyy-MM-dd}' and CAST(ImporteEnMD  AS float) <> 0

                SELECT 
                    TOP 1 tc.fecha, tc.valor, '{4:yyyy-MM-dd}' as FechaCuenta
                INTO #datostcinit 
                FROM tipos_de_cambios_quavaria tc
				where tc.fecha <= (select fecha_modificada from #fechaanterior) ORDER BY tc.fecha DESC

                SELECT 
                    F.LibrMay, F.Asign, F.TxtCabDoc, 
                    F.Referencia, F.NoDoc, f.Clase, f.CT, f.ImporteEnMD, 
                    f.TpCambio, f.Mon, f.DocComp, f.CtaCP, f.UsuarioFluc, 
                    f.TCDic, f.FechaDoc, f.ImporteEnML, f.ImporteMN, f.EfectoPorDev, '{5:yyyy-MM-dd}' as FechaTC, '{6}' as TipoCambioTC
                INTO #fechainicial
                FROM 
                {7} F
                WHERE 
                    F.LibrMay = '{8}' and FechaDoc = '{9:yyyy-MM-dd}'  and NoDoc <> '' and CAST(ImporteEnMD  AS float) <> 0

                SELECT    
                    F.LibrMay, F.Asign, F.TxtCabDoc, 
                    F.Referencia, F.NoDoc, f.Clase, f.FechaDoc, f.CT, f.ImporteEnML, f.ImporteEnMD, 
                    f.TpCambio, f.Mon, f.DocComp, f.CtaCP, f.UsuarioFluc, 
                    f.TCDic, f.ImporteMN, f.EfectoPorDev, f.FechaTC,f.TipoCambioTC, dti.valor as TCSig, dti.fecha as FechaTCSig, CAST(dti.valor-f.TipoCambioTC AS float) AS DevaluacionTC, 0 as SumaMD, 0 as TotalTC
                FROM #fechainicial f
                INNER JOIN #datostcinit dti 
                    ON dti.FechaCuenta = F.FechaDoc;

                DROP TABLE #fechaanterior;
                DROP TABLE #datostcinit;
                DROP TABLE #fechainicial;
            ", fecha, HeaderTableName, EscapeSql(libmayor), fecha, fecha, fechainittc, EscapeSql(tc), HeaderTableName, EscapeSql(libmayor), fecha), ConnectionString, 999);
        }

        /// <summary>
        /// Works like GetDataTableSaldo, but TCSig is the latest rate on or before a cut-off date
        /// derived from fecha, not from the next movement.
        /// </summary>
        public DataTable GetDataTableSaldoFinal(string libmayor, DateTime fecha, DateTime fechainittc, string tc)
        {
            // mayorfec is the last day of fecha's month; ultimofec starts as the day before it.
            DateTime mayorfec = new DateTime(fecha.Year, fecha.Month, DateTime.DaysInMonth(fecha.Year, fecha.Month));
            DateTime ultimofec = (new DateTime(fecha.Year, fecha.Month, DateTime.DaysInMonth(fecha.Year, fecha.Month)).AddDays(-1));
            // If fecha is the last day of the month or the day before it, the cut-off becomes the
            // last day; any other day uses fecha itself. In March 2024, both 2024-03-30 and
            // 2024-03-31 use 2024-03-31, while 2024-03-15 uses 2024-03-15. For February 2024 the
            // last day is the 29th.
            if (ultimofec == fecha || mayorfec == fecha)
            {
                if (fecha == ultimofec.AddDays(1) || fecha == ultimofec)
                {
                    ultimofec = mayorfec;
                }
            }
            else
            {
                // A mid-month date is its own cut-off, so the rate taken is the latest one on or
                // before fecha.
                ultimofec = fecha;
            }

            // The rate join still uses FechaCuenta = fecha, so the rows dated fecha receive the
            // rate chosen up to the cut-off.
            return SqlHelper.ExecuteDatatable(string.Format(@"
                SELECT 
                    min(FechaDoc) AS fecha_modificada,
                    '' as no,
	'{0:yyyy-MM-dd}' as FechaCuenta
                INTO #fechaanterior
                FROM 
                    {1}
                WHERE 
                    NoDoc <> '' and LibrMay = '{2}' and FechaDoc >='{3:yyyy-MM-dd}' and CAST(ImporteEnMD  AS float) <> 0

                SELECT 
                    TOP 1 tc.fecha, tc.valor, '{4:yyyy-MM-dd}' as FechaCuenta
                INTO #datostcinit 
                FROM tipos_de_cambios_quavaria tc
                where tc.fecha <= '{5:yyyy-MM-dd}' ORDER BY tc.fecha DESC

                SELECT 
                    F.LibrMay, F.Asign, F.TxtCabDoc, 
                    F.Referencia, F.NoDoc, f.Clase, f.CT, f.ImporteEnMD, 
                    f.TpCambio, f.Mon, f.DocComp, f.CtaCP, f.UsuarioFluc, 
                    f.TCDic, f.FechaDoc, f.ImporteEnML, f.ImporteMN, f.EfectoPorDev, '{6:yyyy-MM-dd}' as FechaTC, '{7}' as TipoCambioTC
                INTO #fechainicial
                FROM 
                {8} F
                WHERE 
                    F.LibrMay = '{9}' and FechaDoc = '{10:yyyy-MM-dd}' and NoDoc <> '' and CAST(ImporteEnMD  AS float) <> 0

                SELECT    
                    F.LibrMay, F.Asign, F.TxtCabDoc, 
                    F.Referencia, F.NoDoc, f.Clase, f.FechaDoc, f.CT, f.ImporteEnML, f.ImporteEnMD, 
                    f.TpCambio, f.Mon, f.DocComp, f.CtaCP, f.UsuarioFluc, 
                    f.TCDic, f.ImporteMN, f.EfectoPorDev, f.FechaTC,f.TipoCambioTC, dti.valor as TCSig, dti.fecha as FechaTCSig,  CAST(dti.valor-f.TipoCambioTC AS float) AS DevaluacionTC,0 as SumaMD, 0 as TotalTC
                FROM #fechainicial f
                INNER JOIN #datostcinit dti 
                    ON dti.FechaCuenta = F.FechaDoc;

                DROP TABLE #fechaanterior;
                DROP TABLE #datostcinit;
                DROP TABLE #fechainicial;
            ", ultimofec, HeaderTableName, EscapeSql(libmayor), ultimofec, fecha, ultimofec, fechainittc, EscapeSql(tc), HeaderTableName, EscapeSql(libmayor), fecha), ConnectionString, 999);
        }


        /// <summary>
        /// Pairs the rows dated fecha with the rate dated exactly fechafin. If no rate exists on
        /// that exact day, the result is empty.
        /// </summary>
        public DataTable GetDataTableSaldoSinMovimientos(string libmayor, DateTime fecha, DateTime fechainittc, string tc, DateTime fechafin)
        {
            // If no movement row exists on fecha, a placeholder row for libmayor is inserted with
            // ImporteEnMD '0', FechaDoc fechafin and the caller's starting rate. An account
            // without movements therefore still yields one row, whose DevaluacionTC is TCSig minus
            // tc. The join matches on FechaCuenta = fechafin, which the placeholder's FechaDoc
            // satisfies.
            return SqlHelper.ExecuteDatatable(string.Format(@"
                SELECT 
                    tc.fecha, tc.valor, '{0:yyyy-MM-dd}' as FechaCuenta
                INTO #datostcinit 
                FROM tipos_de_cambios_quavaria tc
                where tc.fecha = '{1:yyyy-MM-dd}'

                SELECT 
                    F.LibrMay, F.Asign, F.TxtCabDoc, 
                    F.Referencia, F.NoDoc, f.Clase, f.CT, f.ImporteEnMD, 
                    f.TpCambio, f.Mon, f.DocComp, f.CtaCP, f.UsuarioFluc, 
                    f.TCDic, f.FechaDoc, f.ImporteEnML, f.ImporteMN, f.EfectoPorDev, '{2:yyyy-MM-dd}' as FechaTC, '{3}' as TipoCambioTC
                INTO #fechainicial
                FROM 
                {4} F
                WHERE 
                    F.LibrMay = '{5}' and FechaDoc = '{6:yyyy-MM-dd}'  and NoDoc <> '' and CAST(ImporteEnMD  AS float) <> 0

                IF NOT EXISTS (SELECT 1 FROM #fechainicial)
					BEGIN
						INSERT INTO #fechainicial (
							LibrMay, 
							Asign, 
							TxtCabDoc, 
							Referencia, 
							NoDoc, 
							Clase, 
							CT, 
							ImporteEnMD, 
							TpCambio, 
							Mon, 
							DocComp, 
							CtaCP, 
							UsuarioFluc, 
							TCDic, 
							FechaDoc, 
							ImporteEnML, 
							ImporteMN, 
							EfectoPorDev, 
							FechaTC, 
							TipoCambioTC
						)
						VALUES (
							'{7}', '', '', '', '', '', '', 
							'0', '', '', '', '', '', '', 
							'{8:yyyy-MM-dd}', NULL, NULL,null, '{9:yyyy-MM-dd}', '{10}'
						);
					END;

                SELECT    
                    F.LibrMay, F.Asign, F.TxtCabDoc, 
                    F.Referencia, F.NoDoc, f.Clase, f.FechaDoc, f.CT, f.ImporteEnML, f.ImporteEnMD, 
                    f.TpCambio, f.Mon, f.DocComp, f.CtaCP, f.UsuarioFluc, 
                    f.TCDic, f.ImporteMN, f.EfectoPorDev, f.FechaTC,f.TipoCambioTC, dti.valor as TCSig, dti.fecha as FechaTCSig, CAST(dti.valor-f.TipoCambioTC AS float) AS DevaluacionTC, 0 as SumaMD, 0 as TotalTC
                FROM #fechainicial f
                INNER JOIN #datostcinit dti 
                    ON dti.FechaCuenta = F.FechaDoc;

                DROP TABLE #datostcinit;
                DROP TABLE #fechainicial;
            ", fechafin, fechafin, fechainittc, EscapeSql(tc), HeaderTableName, EscapeSql(libmayor), fecha, EscapeSql(libmayor), fechafin, fechainittc, EscapeSql(tc)), ConnectionString, 999);
        }

        /// <summary>
        /// Lists NoDoc and FechaDoc for every row of the account in year anio with a non-zero
        /// ImporteEnMD, opening and movement rows alike, oldest first.
        /// </summary>
        public DataTable SelectCuentas(string libmayor, int anio)
        {
            return SqlHelper.ExecuteDatatable(string.Format(@" select CASE WHEN nodoc = '' THEN '' ELSE nodoc END AS nodoc, fechadoc from {0} where YEAR(fechadoc)= {1} and LibrMay = '{2}' and CAST(ImporteEnMD  AS float) <> 0 order by fechadoc asc
            ", HeaderTableName, anio, EscapeSql(libmayor)), ConnectionString, 999);
        }

        /// <summary>
        /// Returns only the opening rows (empty NoDoc) of the account in that year, oldest first;
        /// ImporteEnMD is not filtered here.
        /// </summary>
        public DataTable SelectCuentasinicial(string libmayor, int anio)
        {
            return SqlHelper.ExecuteDatatable(string.Format(@" select CASE WHEN nodoc = '' THEN '' ELSE nodoc END AS nodoc, fechadoc from {0} where YEAR(fechadoc)= {1} and LibrMay = '{2}' and nodoc = '' order by fechadoc asc
            ", HeaderTableName, anio, EscapeSql(libmayor)), ConnectionString, 999);
        }

        /// <summary>
        /// Returns, as text, the date of the last rate within the given year and month. For
        /// example, anio 2024 and mes 2 give the latest fecha in February 2024.
        /// </summary>
        public string SelectMesFatante(int anio, int mes)
        {
            object response = SqlHelper.ExecuteScalar(string.Format(@" select max(fecha) as fecha from tipos_de_cambios_quavaria where YEAR(fecha) = {0} and MONTH(fecha) = {1}
            ", anio, mes), ConnectionString, 999);

            // MAX over no rows yields NULL, so an empty month can come back as empty text rather
            // than null; callers should test for both.
            if (response == null)
            {
                return null;
            }

            return response.ToString();
        }

        /// <summary>
        /// Returns one month number per movement row, oldest first. A month repeats once for each
        /// movement in it, so callers that need distinct months must collapse the duplicates.
        /// </summary>
        public DataTable SelectCuentasmeses(string libmayor, int anio)
        {
            return SqlHelper.ExecuteDatatable(string.Format(@" select month(fechadoc) as mes from {0} where YEAR(fechadoc)= {1} and LibrMay = '{2}' and CAST(ImporteEnMD  AS float) <> 0 and nodoc <> '' order by fechadoc asc
            ", HeaderTableName, anio, EscapeSql(libmayor)), ConnectionString, 999);
        }

        /// <summary>
        /// Lists the accounts that have a non-empty name and labels each by the first table that
        /// references it: this book's table through LibrMay, then FluctuacionCambiariaProveedores
        /// through Acreedor, then FluctuacionCambiariaClientes through Deudor, and otherwise ''.
        /// </summary>
        public DataTable GetCuentas()
        {
            var sql = new System.Text.StringBuilder();
            sql.AppendLine("SELECT G.CuentaContable as Cuenta, G.NombreCuenta as Nombre, CONCAT(G.CuentaContable, ' - ', G.NombreCuenta) AS CuentaDescripcion,");
            sql.AppendLine("CASE WHEN EXISTS(SELECT 1 FROM " + this.HeaderTableName + " E WHERE E.LibrMay = G.CuentaContable) THEN 'CuentaMayor'");
            sql.AppendLine("WHEN EXISTS(SELECT 1 FROM FluctuacionCambiariaProveedores E WITH(NOLOCK) WHERE E.Acreedor = G.CuentaContable) THEN 'Proveedores'");
            sql.AppendLine("WHEN EXISTS(SELECT 1 FROM FluctuacionCambiariaClientes E WITH(NOLOCK) WHERE E.Deudor = G.CuentaContable) THEN 'Clientes'");
            sql.AppendLine("ELSE '' END AS Origen");
            sql.AppendLine("FROM CuentasContablesQuavaria G WITH(NOLOCK) where G.NombreCuenta IS NOT NULL AND G.NombreCuenta <> ''");
            // Uses the global system connection string directly, so a ConnectionString set on the
            // instance does not affect this query.
            return SqlHelper.ExecuteDatatable(sql.ToString(), LORVAVEX.PROCNASA.GLOBAL.CONFIG.SystemConnectionString, 999);
        }
        
    }
}
