/*
 * Reads and writes the rows of one book table and builds the SQL that computes exchange-rate
 * differences per Deudor. The constructor resolves HeaderTableName and BookInfo from BookName.
 * Every later query splices that table name into its SQL text, so an instance built without a
 * configured connection has an empty table name. Insert and Update pass a field list to Functions,
 * while Delete negates NUM_DOC. The bulk-load and removal methods all run on the caller's
 * SqlTransaction, so their steps commit or roll back together. The balance methods send
 * multi-statement batches that stage rows in session temp tables, pair them with a rate from
 * tipos_de_cambios_quavaria, and derive DevaluacionTC and TotalTC; GetDataTableSaldoInit first
 * probes existmov and existtdc to choose one of four query shapes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using JaldeTec.EntityObjects.FluctuacionCambiaria;
using LORVAVEX.MINETRA.CoreFoundation.Common.DataLayer;
using LORVAVEX.MINETRA.CoreFoundation.eBOOK.BusinessLayer;
using LORVAVEX.MINETRA.CoreFoundation.eBOOK.DataLayer;
using static LORVAVEX.MINETRA.CoreFoundation.eBOOK.DataLayer.ModEnums;
using LORVAVEX.MINETRA.CoreFoundation.eBook.EntityObjects;
using LORVAVEX.PROCNASA.DataAccess;
using static LORVAVEX.PROCNASA.GLOBAL;

namespace JaldeTec.DataLayer.FluctacionCambiaria
{
    /// <summary>
    /// Holds no open connection: methods either open one from ConnectionString or use the
    /// connection of the transaction passed in.
    /// </summary>
    public class CLS_FluctuacionClientes_DAL
    {
        /// <summary>
        /// Used only by the constructor to resolve HeaderTableName, with the same connection string
        /// as the rest of the class.
        /// </summary>
        CLS_MAESTRA MaestraDal;
        /// <summary>
        /// Copied from CONFIG in the constructor and used by every method that does not take a
        /// transaction argument.
        /// </summary>
        public string ConnectionString { get; set; }
        /// <summary>
        /// Passed unchanged to the table-name lookup, the book lookup and
        /// Functions.InsertinBook/UpdateinBook, so all of them address the same book.
        /// </summary>
        public const string BookName = "FluctuacionCambiariaClientes";
        /// <summary>
        /// Starts empty and is filled only by the constructor; Insert and Update return 0 while it
        /// is empty, and every other method concatenates it straight into SQL text as the target
        /// table.
        /// </summary>
        public string HeaderTableName = string.Empty;
        /// <summary>
        /// Stays null when no system connection is configured; UpdateCVE_ENC reads its Id and does
        /// nothing while it is null or not positive.
        /// </summary>
        private CLS_BookInfo BookInfo;


        public CLS_FluctuacionClientes_DAL()
        {
            // All setup is skipped when the system connection string is null or empty, leaving
            // ConnectionString null, HeaderTableName empty and BookInfo null.
            if (!string.IsNullOrEmpty(CONFIG.SystemConnectionString))
            {
                this.ConnectionString = CONFIG.SystemConnectionString;
                MaestraDal = new CLS_MAESTRA { ConnectionString = this.ConnectionString };
                // The table name must be resolved before any query runs, because each query is
                // built by concatenating it.
                HeaderTableName = MaestraDal.GetHeaderTableName(BookName);
                var Libro = new CLS_Book { ConnectionString = this.ConnectionString };
                BookInfo = Libro.GetBook(BookName);
            }
        }

        #region METHODS
        public DataTable GetFluctuacionClientes()
        {
            try
            {
                StringBuilder str = new StringBuilder();
                // NUM_DOC > 0 hides rows that Delete has negated; a row deleted with Id 12 now
                // holds -12 and is skipped here.
                str.AppendLine("SELECT * FROM " + HeaderTableName + " WHERE NUM_DOC > 0; ");

                return SqlHelper.ExecuteDatatable(str.ToString(), this.ConnectionString, 900);
            }
            catch (Exception ex)
            {
                throw new Exception("GetFluctuacionClientes: " + ex.Message);
            }
        }

        /// <summary>
        /// Returns the value from Functions.InsertinBook, or 0 when the info object is null or
        /// HeaderTableName is empty; a 0 does not say which of these happened.
        /// </summary>
        public int Insert(CLS_FluctuacionClientes_Info FluctuacionClientes_Info)
        {
            try
            {
                if(FluctuacionClientes_Info != null)
                {
                    // Field names must match the book's column names; dates and decimals are sent
                    // as their ToString text in the current culture, each tagged with a FieldType.
                    var InitValuesList = new List<CLS_FieldValues>();
                    InitValuesList.Add(new CLS_FieldValues("Deudor", FluctuacionClientes_Info.Deudor, FieldType.e_varchar));
                    InitValuesList.Add(new CLS_FieldValues("Asignacion", FluctuacionClientes_Info.Asignacion, FieldType.e_varchar));
                    InitValuesList.Add(new CLS_FieldValues("TextoCabDocumento", FluctuacionClientes_Info.TextoCabDocumento, FieldType.e_varchar));
                    InitValuesList.Add(new CLS_FieldValues("Referencia", FluctuacionClientes_Info.Referencia, FieldType.e_varchar));
                    InitValuesList.Add(new CLS_FieldValues("NoDocumento", FluctuacionClientes_Info.NoDocumento, FieldType.e_varchar));
                    InitValuesList.Add(new CLS_FieldValues("Clase", FluctuacionClientes_Info.Clase, FieldType.e_varchar));
                    InitValuesList.Add(new CLS_FieldValues("FechaContab", FluctuacionClientes_Info.FechaContab.ToString(), FieldType.e_datetime));
                    InitValuesList.Add(new CLS_FieldValues("ClvCT", FluctuacionClientes_Info.ClvCT, FieldType.e_varchar));
                    InitValuesList.Add(new CLS_FieldValues("Texto", FluctuacionClientes_Info.Texto, FieldType.e_varchar));
                    InitValuesList.Add(new CLS_FieldValues("ImpMonedaFuerte", FluctuacionClientes_Info.ImpMonedaFuerte.ToString(), FieldType.e_decimal));
                    InitValuesList.Add(new CLS_FieldValues("MonedaFuerte", FluctuacionClientes_Info.MonedaFuerte, FieldType.e_varchar));
                    InitValuesList.Add(new CLS_FieldValues("ImporteMonedaLocal", FluctuacionClientes_Info.ImporteMonedaLocal.ToString(), FieldType.e_decimal));
                    InitValuesList.Add(new CLS_FieldValues("MonedaLocal", FluctuacionClientes_Info.MonedaLocal, FieldType.e_varchar));
                    InitValuesList.Add(new CLS_FieldValues("ImporteMonedaDocto", FluctuacionClientes_Info.ImporteMonedaDocto.ToString(), FieldType.e_decimal));
                    InitValuesList.Add(new CLS_FieldValues("MonedaDocto", FluctuacionClientes_Info.MonedaDocto, FieldType.e_varchar));
                    InitValuesList.Add(new CLS_FieldValues("TipoDeCambioDocto", FluctuacionClientes_Info.TipoDeCambioDocto.ToString(), FieldType.e_decimal));
                    InitValuesList.Add(new CLS_FieldValues("DocComp", FluctuacionClientes_Info.DocComp, FieldType.e_varchar));
                    // Compensacion?.ToString() yields null when there is no value instead of
                    // throwing, so this datetime field may be sent empty.
                    InitValuesList.Add(new CLS_FieldValues("Compensacion", FluctuacionClientes_Info.Compensacion?.ToString(), FieldType.e_datetime));
                    InitValuesList.Add(new CLS_FieldValues("TipoDeCambioCompensacion", FluctuacionClientes_Info.TipoDeCambioCompensacion.ToString(), FieldType.e_decimal));
                    InitValuesList.Add(new CLS_FieldValues("CtaMayorPerGan", FluctuacionClientes_Info.CtaMayorPerGan, FieldType.e_varchar));
                    InitValuesList.Add(new CLS_FieldValues("DescripCuenta", FluctuacionClientes_Info.DescripCuenta, FieldType.e_varchar));
                    InitValuesList.Add(new CLS_FieldValues("UsuarioClientes", FluctuacionClientes_Info.UsuarioClientes, FieldType.e_varchar));

                    // Checked only after the list is built, so with no table name the list is
                    // discarded and the method falls through to return 0.
                    if (!string.IsNullOrEmpty(HeaderTableName))
                    {
                        return Functions.InsertinBook(BookName, InitValuesList, null, this.ConnectionString);
                    }
                }
            }
            catch (Exception ex)
            {
                // Rethrows with the original message only, so callers see a plain Exception rather
                // than the original exception type.
                throw new Exception(ex.Message);
            }
            return 0;
        }
        /// <summary>
        /// Sends the same field list as Insert and identifies the row by
        /// FluctuacionClientes_Info.Id; returns UpdateinBook's value, or 0 under the same null-info
        /// or empty-table conditions as Insert.
        /// </summary>
        public int Update(CLS_FluctuacionClientes_Info FluctuacionClientes_Info)
        {
            try
            {
                if (FluctuacionClientes_Info != null)
                {
                    var InitValuesList = new List<CLS_FieldValues>();
                    InitValuesList.Add(new CLS_FieldValues("Deudor", FluctuacionClientes_Info.Deudor, FieldType.e_varchar));
                    InitValuesList.Add(new CLS_FieldValues("Asignacion", FluctuacionClientes_Info.Asignacion, FieldType.e_varchar));
                    InitValuesList.Add(new CLS_FieldValues("TextoCabDocumento", FluctuacionClientes_Info.TextoCabDocumento, FieldType.e_varchar));
                    InitValuesList.Add(new CLS_FieldValues("Referencia", FluctuacionClientes_Info.Referencia, FieldType.e_varchar));
                    InitValuesList.Add(new CLS_FieldValues("NoDocumento", FluctuacionClientes_Info.NoDocumento, FieldType.e_varchar));
                    InitValuesList.Add(new CLS_FieldValues("Clase", FluctuacionClientes_Info.Clase, FieldType.e_varchar));
                    InitValuesList.Add(new CLS_FieldValues("FechaContab", FluctuacionClientes_Info.FechaContab.ToString(), FieldType.e_datetime));
                    InitValuesList.Add(new CLS_FieldValues("ClvCT", FluctuacionClientes_Info.ClvCT, FieldType.e_varchar));
                    InitValuesList.Add(new CLS_FieldValues("Texto", FluctuacionClientes_Info.Texto, FieldType.e_varchar));
                    InitValuesList.Add(new CLS_FieldValues("ImpMonedaFuerte", FluctuacionClientes_Info.ImpMonedaFuerte.ToString(), FieldType.e_decimal));
                    InitValuesList.Add(new CLS_FieldValues("MonedaFuerte", FluctuacionClientes_Info.MonedaFuerte, FieldType.e_varchar));
                    InitValuesList.Add(new CLS_FieldValues("ImporteMonedaLocal", FluctuacionClientes_Info.ImporteMonedaLocal.ToString(), FieldType.e_decimal));
                    InitValuesList.Add(new CLS_FieldValues("MonedaLocal", FluctuacionClientes_Info.MonedaLocal, FieldType.e_varchar));
                    InitValuesList.Add(new CLS_FieldValues("ImporteMonedaDocto", FluctuacionClientes_Info.ImporteMonedaDocto.ToString(), FieldType.e_decimal));
                    InitValuesList.Add(new CLS_FieldValues("MonedaDocto", FluctuacionClientes_Info.MonedaDocto, FieldType.e_varchar));
                    InitValuesList.Add(new CLS_FieldValues("TipoDeCambioDocto", FluctuacionClientes_Info.TipoDeCambioDocto.ToString(), FieldType.e_decimal));
                    InitValuesList.Add(new CLS_FieldValues("DocComp", FluctuacionClientes_Info.DocComp, FieldType.e_varchar));
                    InitValuesList.Add(new CLS_FieldValues("Compensacion", FluctuacionClientes_Info.Compensacion?.ToString(), FieldType.e_datetime));
                    InitValuesList.Add(new CLS_FieldValues("TipoDeCambioCompensacion", FluctuacionClientes_Info.TipoDeCambioCompensacion.ToString(), FieldType.e_decimal));
                    InitValuesList.Add(new CLS_FieldValues("CtaMayorPerGan", FluctuacionClientes_Info.CtaMayorPerGan, FieldType.e_varchar));
                    InitValuesList.Add(new CLS_FieldValues("DescripCuenta", FluctuacionClientes_Info.DescripCuenta, FieldType.e_varchar));
                    InitValuesList.Add(new CLS_FieldValues("UsuarioClientes", FluctuacionClientes_Info.UsuarioClientes, FieldType.e_varchar));

                    if (!string.IsNullOrEmpty(HeaderTableName))
                    {
                        return Functions.UpdateinBook(BookName, InitValuesList, null, FluctuacionClientes_Info.Id, this.ConnectionString);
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
        /// Hides a row from GetFluctuacionClientes by flipping NUM_DOC negative instead of deleting
        /// it: Id 12 turns NUM_DOC 12 into -12. Repeating the call with the same Id matches
        /// nothing, because the row no longer holds 12.
        /// </summary>
        public int Delete(int Id)
        {
            return Convert.ToInt32(SqlHelper.ExecuteNonQuery("UPDATE " + HeaderTableName + " SET NUM_DOC = NUM_DOC * -1 WHERE NUM_DOC = " + Id + "; SELECT @@RowCount ", this.ConnectionString));
        }
        #endregion

        #region Carga Masiva
        /// <summary>
        /// Copies dt into the header table inside the caller's transaction; each name in
        /// ColumnsList maps a dt column to the table column of the same name, so every name must
        /// exist in both, and dt columns left out of the list are not copied.
        /// </summary>
        public void BulkIns(DataTable dt, List<string> ColumnsList, SqlTransaction Transaction)
        {
            try
            {
                // Passing both Transaction.Connection and the transaction ties the copy to the
                // caller's other steps, so it commits or rolls back with them.
                using (SqlBulkCopy sbc = new SqlBulkCopy(Transaction.Connection, SqlBulkCopyOptions.Default, Transaction))
                {
                    foreach (string colname in ColumnsList)
                    {
                        sbc.ColumnMappings.Add(new SqlBulkCopyColumnMapping(colname, colname));
                    }

                    sbc.DestinationTableName = HeaderTableName;
                    // The timeout is in seconds, so a large load may run for up to 1000 seconds
                    // before failing.
                    sbc.BulkCopyTimeout = 1000;
                    sbc.WriteToServer(dt);
                    sbc.Close();
                }
            }
            catch (Exception ex)
            {
                throw new Exception("BulkIns: " + ex.Message);
            }
        }

        /// <summary>
        /// Writes the folio counter for this table in dbCONF_BLOQ, on the active row (ESTATUS 'A')
        /// whose DES_BLOQ equals HeaderTableName; with no matching row nothing changes and no error
        /// is raised.
        /// </summary>
        public void UpdateCurrentRecordNumber(int NewTotalOfFolios, SqlTransaction Transaction)
        {
            try
            {
                StringBuilder str = new StringBuilder();
                str.AppendLine("UPDATE dbCONF_BLOQ SET FOL_ACT =" + NewTotalOfFolios + " WHERE DES_BLOQ = '" + HeaderTableName + "' AND ESTATUS ='A'");
                SqlHelper.ExecuteNonQuery(str.ToString(), Transaction.Connection, Transaction, 900);
            }
            catch (Exception ex)
            {
                throw new Exception("UpdateCurrentRecordNumber " + HeaderTableName + ": " + ex.Message);
            }
        }

        /// <summary>
        /// Reads the counter that UpdateCurrentRecordNumber writes, inside the caller's transaction
        /// so that the read and a later write belong to the same unit of work. Convert.ToInt32
        /// turns a null scalar into 0, while a DBNull would throw.
        /// </summary>
        public int GetRecordNumber(SqlTransaction Transaction)
        {
            try
            {
                StringBuilder str = new StringBuilder();
                str.AppendLine("SELECT FOL_ACT FROM dbCONF_BLOQ WHERE DES_BLOQ = '" + HeaderTableName + "' AND ESTATUS ='A'");
                return Convert.ToInt32(SqlHelper.ExecuteScalar(str.ToString(), Transaction.Connection, Transaction, 900));
            }
            catch (Exception ex)
            {
                throw new Exception("GetRecordNumber " + HeaderTableName + ": " + ex.Message);
            }
        }
        /// <summary>
        /// Stamps BookInfo.Id into CVE_BLOQ on every row of the header table, not only the rows
        /// just loaded, within the caller's transaction.
        /// </summary>
        public void UpdateCVE_ENC(SqlTransaction Transaction)
        {
            try
            {
                // No book was found, or the constructor skipped setup, so the update is skipped
                // without an error.
                if (BookInfo == null || BookInfo.Id <= 0)
                {
                    return;
                }

                int CVE_ENC = BookInfo.Id;

                StringBuilder str = new StringBuilder();
                str.AppendLine($"UPDATE {HeaderTableName} SET CVE_BLOQ ={CVE_ENC};");
                SqlHelper.ExecuteNonQuery(str.ToString(), Transaction.Connection, Transaction, 900);
            }
            catch (Exception ex)
            {
                throw new Exception("UpdateCVE_ENC " + HeaderTableName + ": " + ex.Message);
            }
        }
        #endregion

        #region Eliminar registros

        /// <summary>
        /// Deletes from the header table every row that matches a row of dt on Deudor plus six more
        /// columns, all inside the caller's transaction. A null dt, or one with no columns, returns
        /// at once; a dt with columns but no rows still runs every step and deletes nothing.
        /// </summary>
        public void EliminarRegistrosExistentes(DataTable dt, SqlTransaction transaction)
        {
            if (dt == null || dt.Columns.Count == 0) return;

            // SELECT TOP 0 ... INTO copies the header table's columns with no rows, so each dt
            // column must exist in the header table or the bulk copy below fails.
            using (var createTmpCmd = new SqlCommand("SELECT TOP 0 * INTO #TmpDatos FROM " + HeaderTableName, transaction.Connection, transaction))
            {
                // The temp table lives for the connection's session, so the bulk copy and the
                // delete below must run on this same connection.
                createTmpCmd.ExecuteNonQuery();
            }

            using (SqlBulkCopy bulkCopy = new SqlBulkCopy(transaction.Connection, SqlBulkCopyOptions.Default, transaction))
            {
                foreach (DataColumn col in dt.Columns)
                {
                    // Mapping by name means the order of dt's columns does not matter.
                    bulkCopy.ColumnMappings.Add(col.ColumnName, col.ColumnName);
                }

                bulkCopy.DestinationTableName = "#TmpDatos";
                bulkCopy.BulkCopyTimeout = 1000;
                bulkCopy.WriteToServer(dt);
            }

            // Deudor is compared directly, so rows with a null Deudor never match. The other six
            // columns are wrapped in ISNULL(...,''), so a NULL on one side matches a NULL or '' on
            // the other: a table row with Asignacion NULL matches a dt row whose Asignacion is ''.
            // The temp table is dropped in the same batch.
            string deleteQuery = @"DELETE D FROM " + HeaderTableName + @" D 
            WHERE EXISTS ( 
                SELECT 1 FROM #TmpDatos T 
                WHERE 
                    D.Deudor = T.Deudor
                    AND ISNULL(D.Asignacion,'') = ISNULL(T.Asignacion,'')
                    AND ISNULL(D.NoDocumento,'') = ISNULL(T.NoDocumento,'')
                    AND ISNULL(D.DocComp,'') = ISNULL(T.DocComp,'')
                    AND ISNULL(D.FechaContab,'') = ISNULL(T.FechaContab,'')
                    AND ISNULL(D.Clase,'') = ISNULL(T.Clase,'')
                    AND ISNULL(D.ClvCT,'') = ISNULL(T.ClvCT,'')); DROP TABLE #TmpDatos;";


            using (SqlCommand deleteCommand = new SqlCommand(deleteQuery, transaction.Connection, transaction))
            {
                try
                {
                    deleteCommand.ExecuteNonQuery();
                    return;
                }
                catch (Exception ex)
                {
                    throw new Exception("EliminarRegistrosExistentes: " + ex.Message);
                }
            }

        }

        /// <summary>
        /// Deletes every header-table row whose NoDocumento equals any value in dt's NoDocumento
        /// column. Field&lt;long?&gt; requires that column to hold Int64 or DBNull. Nulls are
        /// dropped and duplicates collapsed, so the values 5, 5, null and 7 give the list '5','7'.
        /// </summary>
        public void EliminarRegistrosExistentes2(DataTable dt, SqlTransaction transaction)
        {
            var noDocumentos = dt.AsEnumerable()
                .Select(row => row.Field<long?>("NoDocumento"))
                .Where(doc => doc.HasValue)
                .Select(doc => doc.Value.ToString())
                .Distinct()
                .ToList();

            // With no usable numbers the method returns before building an empty IN (), which SQL
            // would reject.
            if (noDocumentos.Count == 0)
                return;

            // Each number is wrapped in quotes, so the IN list holds string literals.
            string noDocStr = string.Join(",", noDocumentos.Select(doc => $"'{doc}'"));

            using (SqlCommand deleteCommand = new SqlCommand(
                "DELETE FROM " + HeaderTableName + " WHERE [NoDocumento] IN (" + noDocStr + ")",
                transaction.Connection, transaction))
            {
                deleteCommand.ExecuteNonQuery();
            }
        }

        #endregion

        #region Fluctuaciones

        /// <summary>
        /// Returns one month number per qualifying row, not one per month: three March postings
        /// give 3, 3, 3. A row qualifies when it belongs to the Deudor given in libmayor, falls in
        /// the given year, and has a non-empty NoDocumento and a non-zero ImporteMonedaDocto.
        /// </summary>
        public DataTable SelectCuentasmeses(string libmayor, int anio)
        {
            StringBuilder str = new StringBuilder();
            str.Append($"select month(FechaContab) as mes from {HeaderTableName} " +
                $"where YEAR(FechaContab)= @anio and Deudor = @libmayor and CAST(ImporteMonedaDocto  AS float) <> 0 and NoDocumento <> '' order by FechaContab asc ");

            return EjecutarConsultaCuenta(str.ToString(), libmayor, anio);
        }

        /// <summary>
        /// Unlike SelectCuentasmeses, this keeps rows with an empty NoDocumento, so opening rows
        /// appear too; the CASE returns NoDocumento unchanged, NULL included.
        /// </summary>
        public DataTable SelectfechaCuentas(string libmayor, int anio)
        {
            StringBuilder str = new StringBuilder();
            str.Append($"select CASE WHEN NoDocumento = '' THEN '' ELSE NoDocumento END AS nodoc, FechaContab as fechadoc from {HeaderTableName} " +
                $"where YEAR(FechaContab)= @anio and Deudor = @libmayor and CAST(ImporteMonedaDocto  AS float) <> 0 order by FechaContab asc ");

            return EjecutarConsultaCuenta(str.ToString(), libmayor, anio);
        }

        /// <summary>
        /// NoDocumento = '' leaves out rows where it is NULL, unlike the ISNULL checks used by
        /// GetDataTableSaldoInit, and no amount filter applies.
        /// </summary>
        public DataTable SelectfechaCuentasInicial(string libmayor, int anio)
        {
            StringBuilder str = new StringBuilder();
            str.Append($"select CASE WHEN NoDocumento = '' THEN '' ELSE NoDocumento END AS nodoc, FechaContab as fechadoc from {HeaderTableName} " +
                $"where YEAR(FechaContab)= @anio and Deudor = @libmayor and NoDocumento = '' order by FechaContab asc");

            return EjecutarConsultaCuenta(str.ToString(), libmayor, anio);
        }

        private DataTable EjecutarConsultaCuenta(string query, string libmayor, int anio)
        {
            using (var connection = new SqlConnection(this.ConnectionString))
            using (var command = new SqlCommand(query, connection))
            using (var adapter = new SqlDataAdapter(command))
            {
                command.CommandTimeout = 999;
                command.Parameters.Add("@libmayor", SqlDbType.VarChar).Value = (object)libmayor ?? DBNull.Value;
                command.Parameters.Add("@anio", SqlDbType.Int).Value = anio;
                var dt = new DataTable();
                adapter.Fill(dt);
                return dt;
            }
        }

        /// <summary>
        /// Builds the opening-balance row for the Deudor and year. existmov decides whether the
        /// year has movements, and existtdc decides whether the opening row carries a compensation
        /// rate; the four combinations differ in where the opening rate and the comparison date
        /// come from. Because SELECT ... INTO returns no rows, the DataTable holds only the final
        /// SELECT, at most one row.
        /// </summary>
        public DataTable GetDataTableSaldoInit(string libmayor, int año)
        {
            StringBuilder str = new StringBuilder();
            StringBuilder str2 = new StringBuilder();
            // Empty means the year has no qualifying movement rows, since MIN over no rows is
            // NULL.
            if (string.IsNullOrEmpty(existmov(libmayor, año)))
            {
                // Empty when there is no opening row, or when its TipoDeCambioCompensacion is NULL
                // or empty; the opening rate then comes from the rate table instead.
                if (string.IsNullOrEmpty(existtdc(libmayor, año)))
                {
                    // #TDC keeps the second-latest rate row of the previous year (row_num = 2 over
                    // fecha DESC). Its literal libmay column lets the opening row join to it on
                    // Deudor.
                    str.AppendLine($"SELECT fecha, valor, '" + EscapeSql(libmayor) + @"' as libmay");
                    str.AppendLine("into #TDC");
                    str.AppendLine("FROM (");
                    str.AppendLine("SELECT tc.fecha, tc.valor, '' AS libmay, ROW_NUMBER() OVER (ORDER BY tc.fecha DESC) AS row_num");
                    str.AppendLine($"FROM tipos_de_cambios_quavaria tc WHERE YEAR(tc.fecha) = {(año - 1)}");
                    str.AppendLine(") AS RankedData");
                    str.AppendLine("WHERE ");
                    str.AppendLine("row_num = 2;");
                    str.AppendLine("SELECT TOP 1 F.Deudor as LibrMay, F.Asignacion as Asign, F.TextoCabDocumento as TxtCabDoc, F.Referencia, F.NoDocumento as NoDoc, f.Clase, f.ClvCT as CT, f.ImporteMonedaDocto as ImporteEnMD,");
                    str.AppendLine("F.TipoDeCambioDocto as TpCambio, f.MonedaDocto as Mon, f.DocComp, f.CtaMayorPerGan as CtaCP, f.UsuarioClientes as UsuarioFluc,");
                    str.AppendLine("f.TipoDeCambioCompensacion as TCDic, f.FechaContab as FechaDoc, f.ImporteMonedaLocal as ImporteEnML, 0 as ImporteMN, 0 as EfectoPorDev, TC.fecha as FechaTC, tc.valor as TipoCambioTC");
                    str.AppendLine("INTO #fechainicial");
                    str.AppendLine($"FROM " + HeaderTableName + " F");
                    // Because this is an INNER JOIN, there is no #fechainicial row, and so an
                    // empty result, when the previous year has fewer than two rate rows.
                    str.AppendLine("INNER JOIN #TDC TC ON TC.libmay = F.Deudor");
                    str.AppendLine($"WHERE F.Deudor = '{EscapeSql(libmayor)}' AND isnull(F.NoDocumento,'')  = '' and YEAR(FechaContab) = {año};");
                    str.AppendLine("drop table #TDC");
                }
                else
                {
                    // Here the opening row already carries a rate, so TipoCambioTC is its
                    // TipoDeCambioCompensacion; the LEFT JOIN on TipoDeCambioDocto only supplies
                    // FechaTC and leaves it NULL when no rate value matches.
                    str.AppendLine("SELECT TOP 1 F.Deudor as LibrMay, F.Asignacion as Asign, F.TextoCabDocumento as TxtCabDoc,");
                    str.AppendLine("F.Referencia, F.NoDocumento as NoDoc, f.Clase, f.ClvCT as CT, f.ImporteMonedaDocto as ImporteEnMD,");
                    str.AppendLine("f.TipoDeCambioDocto as TpCambio, f.MonedaDocto as Mon, f.DocComp, f.CtaMayorPerGan as CtaCP, f.UsuarioClientes as UsuarioFluc,");
                    str.AppendLine("f.TipoDeCambioCompensacion as TCDic, f.FechaContab as FechaDoc, f.ImporteMonedaLocal as ImporteEnML, 0 as ImporteMN, 0 as EfectoPorDev, TC.fecha as FechaTC, f.TipoDeCambioCompensacion as TipoCambioTC");
                    str.AppendLine("INTO #fechainicial");
                    str.AppendLine("FROM " + HeaderTableName + " F");
                    str.AppendLine("LEFT JOIN tipos_de_cambios_quavaria TC ON TC.valor = F.TipoDeCambioDocto");
                    str.AppendLine($"WHERE F.Deudor = '{EscapeSql(libmayor)}' AND isnull(F.NoDocumento,'')  = '' and YEAR(FechaContab) = {año};");
                }
                // With no movements, the comparison date is the first day of the year. This row
                // exists only when an opening row exists; otherwise the subquery below yields NULL
                // and the final result is empty.
                str2.AppendLine($"SELECT top 1 '{año}-01-01' AS fecha_modificada,'' as no");
                str2.AppendLine("INTO #fechaanterior");
                str2.AppendLine("FROM " + HeaderTableName);
                str2.AppendLine($"WHERE isnull(NoDocumento,'') = '' and Deudor = '{EscapeSql(libmayor)}' and YEAR(FechaContab) = {año}");
                // Takes the latest rate on or before the comparison date; its no column is '' so
                // it joins to opening rows, whose NoDoc is NULL or empty.
                str2.AppendLine("SELECT top 1 tc.fecha, tc.valor, '' as no");
                str2.AppendLine("INTO #datostcinit");
                str2.AppendLine("FROM tipos_de_cambios_quavaria tc");
                str2.AppendLine($"where tc.fecha <= (select fecha_modificada from #fechaanterior) ORDER BY tc.fecha DESC");
                // The #fechainicial statements held in str go here, so that all three temp tables
                // exist before the final SELECT reads them.
                str2.AppendLine(str.ToString());
                str2.AppendLine("SELECT top 1 F.LibrMay, F.Asign, F.TxtCabDoc, F.Referencia, F.NoDoc, f.Clase, f.FechaDoc, f.CT, f.ImporteEnML, f.ImporteEnMD,");
                str2.AppendLine("f.TpCambio, f.Mon, f.DocComp, f.CtaCP, f.UsuarioFluc, f.TCDic, f.ImporteMN, f.EfectoPorDev, f.FechaTC,f.TipoCambioTC,");
                // DevaluacionTC = TCSig - TipoCambioTC and TotalTC = ImporteEnMD × DevaluacionTC;
                // for example, 1000 at an opening rate of 17.5 against a TCSig of 18.0 gives 0.5
                // and 500. A NULL on either side leaves TotalTC NULL in this branch.
                str2.AppendLine("dti.valor as TCSig, dti.fecha as FechaTCSig, CAST(dti.valor-f.TipoCambioTC AS float) AS DevaluacionTC,");
                str2.AppendLine("CAST(ImporteEnMD AS float) as SumaMD, CAST(ImporteEnMD AS float)*CAST(dti.valor-f.TipoCambioTC AS float) as TotalTC");
                str2.AppendLine("FROM #fechainicial f");
                str2.AppendLine("INNER JOIN #datostcinit dti ON dti.no = isnull(F.NoDoc,'');");
                str2.AppendLine("DROP TABLE #fechaanterior;");
                str2.AppendLine("DROP TABLE #datostcinit;");
                str2.AppendLine("DROP TABLE #fechainicial;");
            }
            else
            {
                if (string.IsNullOrEmpty(existtdc(libmayor, año)))
                {
                    // The same previous-year second-latest rate as in the no-movement branch.
                    str.AppendLine($"SELECT fecha, valor, '" + EscapeSql(libmayor) + "' as libmay");
                    str.AppendLine("into #TDC");
                    str.AppendLine("FROM (");
                    str.AppendLine($"SELECT tc.fecha, tc.valor, '' AS libmay, ROW_NUMBER() OVER (ORDER BY tc.fecha DESC) AS row_num");
                    str.AppendLine("FROM tipos_de_cambios_quavaria tc");
                    str.AppendLine($"WHERE YEAR(tc.fecha) = {(año - 1)}");
                    str.AppendLine(") AS RankedData");
                    str.AppendLine("WHERE");
                    str.AppendLine("row_num = 2;");
                    str.AppendLine("SELECT TOP 1 F.Deudor as LibrMay, F.Asignacion as Asign, F.TextoCabDocumento as TxtCabDoc, F.Referencia, F.NoDocumento as NoDoc, f.Clase, f.ClvCT as CT, f.ImporteMonedaDocto as ImporteEnMD,");
                    str.AppendLine("F.TipoDeCambioDocto as TpCambio, f.MonedaDocto as Mon, f.DocComp, f.CtaMayorPerGan as CtaCP, f.UsuarioClientes as UsuarioFluc, f.TipoDeCambioCompensacion as TCDic, f.FechaContab as FechaDoc, f.ImporteMonedaLocal as ImporteEnML,");
                    str.AppendLine("0 as ImporteMN, 0 as EfectoPorDev, TC.fecha as FechaTC, tc.valor as TipoCambioTC");
                    str.AppendLine("INTO #fechainicial");
                    str.AppendLine("FROM " + HeaderTableName + " F");
                    str.AppendLine("INNER JOIN #TDC TC ON TC.libmay = F.Deudor");
                    str.AppendLine($"WHERE F.Deudor = '{EscapeSql(libmayor)}' AND isnull(F.NoDocumento,'')  = '' and YEAR(FechaContab) = {año};");
                    str.AppendLine("drop table #TDC");
                }
                else
                {
                    str.AppendLine("SELECT TOP 1 F.Deudor as LibrMay, F.Asignacion as Asign, F.TextoCabDocumento as TxtCabDoc, F.Referencia, F.NoDocumento as NoDoc, f.Clase, f.ClvCT as CT, f.ImporteMonedaDocto as ImporteEnMD,");
                    str.AppendLine("f.TipoDeCambioDocto as TpCambio, f.MonedaDocto as Mon, f.DocComp, f.CtaMayorPerGan as CtaCP, f.UsuarioClientes as UsuarioFluc, f.TipoDeCambioCompensacion as TCDic, f.FechaContab as FechaDoc, f.ImporteMonedaLocal as ImporteEnML, 0 as ImporteMN, 0 as EfectoPorDev, TC.fecha as FechaTC, f.TipoDeCambioCompensacion as TipoCambioTC");
                    str.AppendLine("INTO #fechainicial");
                    str.AppendLine("FROM " + HeaderTableName + " F");
                    // Unlike the no-movement branch, this LEFT JOIN matches on
                    // TipoDeCambioCompensacion rather than TipoDeCambioDocto.
                    str.AppendLine("LEFT JOIN tipos_de_cambios_quavaria TC ON TC.valor = F.TipoDeCambioCompensacion");
                    str.AppendLine($"WHERE F.Deudor = '{EscapeSql(libmayor)}' AND isnull(F.NoDocumento,'')  = '' and YEAR(FechaContab) = {año};");
                }
                // With movements, the comparison date is the day before the year's earliest
                // document whose compensation rate is non-zero. A NULL rate counts as 1 when
                // MonedaLocal is 'MXP' and as 0 otherwise, so such rows count only for 'MXP'. A
                // first qualifying posting on day 10 gives day 9.
                str2.AppendLine("SELECT top 1 DATEADD(DAY, -1, MIN(FechaContab)) AS fecha_modificada,'' as no");
                str2.AppendLine("INTO #fechaanterior");
                str2.AppendLine("FROM " + HeaderTableName);
                str2.AppendLine($"WHERE NoDocumento <> '' and Deudor = '{EscapeSql(libmayor)}' and YEAR(FechaContab) = {año} and CAST(isnull(TipoDeCambioCompensacion, iif(MonedaLocal = 'MXP', 1, 0))  AS float) <> 0");
                str2.AppendLine("SELECT top 1 tc.fecha, tc.valor, '' as no");
                str2.AppendLine("INTO #datostcinit");
                str2.AppendLine("FROM tipos_de_cambios_quavaria tc");
                str2.AppendLine($"where tc.fecha <= (select fecha_modificada from #fechaanterior) ORDER BY tc.fecha DESC");
                str2.AppendLine(str.ToString());
                str2.AppendLine("SELECT top 1 F.LibrMay, F.Asign, F.TxtCabDoc, F.Referencia, F.NoDoc, f.Clase, f.FechaDoc, f.CT, f.ImporteEnML, f.ImporteEnMD,");
                str2.AppendLine("f.TpCambio, f.Mon, f.DocComp, f.CtaCP, f.UsuarioFluc, f.TCDic, f.ImporteMN, f.EfectoPorDev, f.FechaTC,f.TipoCambioTC,");
                str2.AppendLine("dti.valor as TCSig, dti.fecha as FechaTCSig, CAST(dti.valor-f.TipoCambioTC AS float) AS DevaluacionTC,");
                // ISNULL turns a NULL product into 0, in this branch only.
                str2.AppendLine("CAST(ImporteEnMD AS float) as SumaMD, ISNULL(CAST(ImporteEnMD AS float)*CAST(dti.valor-f.TipoCambioTC AS float), 0) as TotalTC");
                str2.AppendLine("FROM #fechainicial f");
                str2.AppendLine("INNER JOIN #datostcinit dti ON dti.no = isnull(F.NoDoc,'');");
                str2.AppendLine("DROP TABLE #fechaanterior;");
                str2.AppendLine("DROP TABLE #datostcinit;");
                str2.AppendLine("DROP TABLE #fechainicial;");
            }
            // str2 now holds the whole batch (comparison date, rate, str's opening row, final
            // SELECT and drops), run in one round trip.
            return SqlHelper.ExecuteDatatable(str2.ToString(), this.ConnectionString, 999);
        }

        /// <summary>
        /// Returns the latest rate date in the given year and month. MAX over no rows still returns
        /// one NULL row, so a month with no rates gives an empty string when that NULL arrives as
        /// DBNull, rather than the null return.
        /// </summary>
        public string SelectMesFatante(int anio, int mes)
        {
            object result = SqlHelper.ExecuteScalar(" select max(fecha) as fecha from tipos_de_cambios_quavaria where YEAR(fecha) = " + anio + " and MONTH(fecha) = " + mes + @"
            ", this.ConnectionString, 999);

            if (result == null)
                return null;
            return result.ToString();
        }

        /// <summary>
        /// Pairs the Deudor's documents posted exactly on fecha with the latest rate on or before a
        /// cutoff date. The previous rate comes from the fechainittc and tc arguments, not from the
        /// database.
        /// </summary>
        public DataTable GetDataTableSaldoFinal(string libmayor, DateTime fecha, DateTime fechainittc, string tc)
        {
            // fechafinmes is the last day of fecha's month; lastDayPrevMonth starts as the day
            // before that.
            DateTime fechafinmes = new DateTime(fecha.Year, fecha.Month, DateTime.DaysInMonth(fecha.Year, fecha.Month));
            DateTime lastDayPrevMonth = new DateTime(fecha.Year, fecha.Month, DateTime.DaysInMonth(fecha.Year, fecha.Month)).AddDays(-1);

            // Net effect: a fecha on either of the month's last two days moves the cutoff to the
            // month end, and any other fecha is its own cutoff. In a 31-day month, day 30 or 31
            // gives day 31, and day 15 stays day 15.
            if (lastDayPrevMonth == fecha || fechafinmes == fecha)
            {
                if (fecha == lastDayPrevMonth.AddDays(1) || fecha == lastDayPrevMonth)
                    lastDayPrevMonth = fechafinmes;
            }
            else
            {
                lastDayPrevMonth = fecha;
            }
            StringBuilder str = new StringBuilder();
            str.AppendLine($"SELECT min(FechaContab) AS fecha_modificada, '' as no, '{String.Format("{0:yyyy-MM-dd}", lastDayPrevMonth)}' as FechaCuenta");
            str.AppendLine("INTO #fechaanterior");
            str.AppendLine("FROM " + HeaderTableName);
            str.AppendLine($"WHERE NoDocumento <> '' and Deudor = '{EscapeSql(libmayor)}' and FechaContab >= '{String.Format("{0:yyyy-MM-dd}", lastDayPrevMonth)}' and CAST(ImporteMonedaDocto AS float) <> 0");
            // Takes the latest rate on or before the cutoff. Its FechaCuenta is fecha, so every
            // #fechainicial row, each posted on fecha, joins to this single row.
            str.AppendLine($"SELECT TOP 1 tc.fecha, tc.valor, '{String.Format("{0:yyyy-MM-dd}", fecha)}' as FechaCuenta");
            str.AppendLine("INTO #datostcinit");
            str.AppendLine("FROM tipos_de_cambios_quavaria tc");
            str.AppendLine($"where tc.fecha <= '{String.Format("{0:yyyy-MM-dd}", lastDayPrevMonth)}' ORDER BY tc.fecha DESC");
            str.AppendLine("SELECT F.Deudor as LibrMay, F.Asignacion as Asign, F.TextoCabDocumento as TxtCabDoc, F.Referencia, F.NoDocumento as NoDoc, f.Clase, f.ClvCT as CT, f.ImporteMonedaDocto as ImporteEnMD,");
            str.AppendLine("f.TipoDeCambioDocto as TpCambio, f.MonedaDocto as Mon, f.DocComp, f.CtaMayorPerGan as CtaCP, f.UsuarioClientes as UsuarioFluc, f.TipoDeCambioCompensacion as TCDic, f.FechaContab as FechaDoc, f.ImporteMonedaLocal as ImporteEnML,");
            // FechaTC and TipoCambioTC are the caller's values; EscapeSql doubles any quote in tc
            // so that it stays one SQL literal.
            str.AppendLine($"0 as ImporteMN, 0 as EfectoPorDev, '{String.Format("{0:yyyy-MM-dd}", fechainittc)}' as FechaTC, '{EscapeSql(tc)}' as TipoCambioTC");
            str.AppendLine("INTO #fechainicial");
            str.AppendLine("FROM " + HeaderTableName + " F");
            str.AppendLine($"WHERE F.Deudor = '{EscapeSql(libmayor)}' and FechaContab = '{String.Format("{0:yyyy-MM-dd}", fecha)}' and NoDocumento <> '' and CAST(ImporteMonedaDocto AS float) <> 0");
            str.AppendLine("SELECT F.LibrMay, F.Asign, F.TxtCabDoc,");
            str.AppendLine("F.Referencia, F.NoDoc, f.Clase, f.FechaDoc, f.CT, f.ImporteEnML, f.ImporteEnMD, f.TpCambio, f.Mon, f.DocComp, f.CtaCP, f.UsuarioFluc,");
            // An empty or NULL TipoCambioTC counts as 1 before the float cast: tc '17.9' against a
            // TCSig of 18.2 gives a DevaluacionTC of 0.3, while tc '' gives 17.2. SumaMD and
            // TotalTC are returned as 0 here.
            str.AppendLine("f.TCDic, f.ImporteMN, f.EfectoPorDev, f.FechaTC, CAST(isnull(iif(f.TipoCambioTC = '', '1', f.TipoCambioTC), '1') AS float) as TipoCambioTC, dti.valor as TCSig, dti.fecha as FechaTCSig, CAST(dti.valor-isnull(iif(f.TipoCambioTC = '', '1', f.TipoCambioTC), '1') AS float) AS DevaluacionTC, 0 as SumaMD, 0 as TotalTC");
            str.AppendLine("FROM #fechainicial f");
            // Because this is an INNER JOIN, the result is empty when no rate exists on or before
            // the cutoff.
            str.AppendLine("INNER JOIN #datostcinit dti ON dti.FechaCuenta = F.FechaDoc;");
            str.AppendLine("DROP TABLE #fechaanterior;");
            str.AppendLine("DROP TABLE #datostcinit;");
            str.AppendLine("DROP TABLE #fechainicial;");
            return SqlHelper.ExecuteDatatable(str.ToString(), this.ConnectionString, 999);
        }
        /// <summary>
        /// Works like GetDataTableSaldoFinal, but the rate is the latest one on or before the day
        /// before the Deudor's next qualifying document after fecha.
        /// </summary>
        public DataTable GetDataTableSaldo(string libmayor, DateTime fecha, DateTime fechainittc, string tc)
        {

            StringBuilder str = new StringBuilder();
            str.AppendLine("SELECT");
            // Example: fecha is day 10 and the next document with a non-zero amount is on day 15,
            // so fecha_modificada is day 14. With no later document, MIN is NULL, #datostcinit
            // stays empty and so does the result.
            str.AppendLine("DATEADD(DAY, -1, MIN(FechaContab)) AS fecha_modificada,");
            str.AppendLine("'' as no,");
            str.AppendLine($"'{String.Format("{0:yyyy-MM-dd}", fecha)}' as FechaCuenta");
            str.AppendLine("INTO #fechaanterior");
            str.AppendLine("FROM " + HeaderTableName);
            str.AppendLine($"WHERE NoDocumento <> '' and Deudor = '{EscapeSql(libmayor)}' and FechaContab >'{String.Format("{0:yyyy-MM-dd}", fecha)}' and CAST(ImporteMonedaDocto  AS float) <> 0");
            str.AppendLine($"SELECT TOP 1 tc.fecha, tc.valor, '{String.Format("{0:yyyy-MM-dd}", fecha)}' as FechaCuenta");
            str.AppendLine("INTO #datostcinit");
            str.AppendLine("FROM tipos_de_cambios_quavaria tc");
            str.AppendLine($"where tc.fecha <= (select fecha_modificada from #fechaanterior) ORDER BY tc.fecha DESC");
            str.AppendLine("SELECT");
            str.AppendLine("F.Deudor as LibrMay, F.Asignacion as Asign, F.TextoCabDocumento as TxtCabDoc, F.Referencia, F.NoDocumento as NoDoc, f.Clase, f.ClvCT as CT, f.ImporteMonedaDocto as ImporteEnMD,");
            str.AppendLine("f.TipoDeCambioDocto as TpCambio, f.MonedaDocto as Mon, f.DocComp, f.CtaMayorPerGan as CtaCP, f.UsuarioClientes as UsuarioFluc, f.TipoDeCambioCompensacion as TCDic, f.FechaContab as FechaDoc, f.ImporteMonedaLocal as ImporteEnML,");
            str.AppendLine($"0 as ImporteMN, 0 as EfectoPorDev, '{String.Format("{0:yyyy-MM-dd}", fechainittc)}' as FechaTC, '{EscapeSql(tc)}' as TipoCambioTC");
            str.AppendLine("INTO #fechainicial");
            str.AppendLine("FROM " + HeaderTableName + " F");
            str.AppendLine($"WHERE F.Deudor = '{EscapeSql(libmayor)}' and FechaContab = '{String.Format("{0:yyyy-MM-dd}", fecha)}'  and NoDocumento <> '' and CAST(ImporteMonedaDocto  AS float) <> 0");
            str.AppendLine("SELECT");
            str.AppendLine("F.LibrMay, F.Asign, F.TxtCabDoc, F.Referencia, F.NoDoc, f.Clase, f.FechaDoc, f.CT, f.ImporteEnML, f.ImporteEnMD,");
            str.AppendLine("f.TpCambio, f.Mon, f.DocComp, f.CtaCP, f.UsuarioFluc, f.TCDic, f.ImporteMN, f.EfectoPorDev, f.FechaTC, CAST(isnull(iif(f.TipoCambioTC = '', '1', f.TipoCambioTC), '1') AS float) as TipoCambioTC,");
            str.AppendLine("dti.valor as TCSig, dti.fecha as FechaTCSig, CAST(dti.valor-isnull(iif(f.TipoCambioTC = '', '1', f.TipoCambioTC), '1') AS float) AS DevaluacionTC, 0 as SumaMD, 0 as TotalTC");
            str.AppendLine("FROM #fechainicial f");
            // The join holds because FechaCuenta and FechaDoc both equal fecha.
            str.AppendLine("INNER JOIN #datostcinit dti ON dti.FechaCuenta = F.FechaDoc;");
            str.AppendLine("DROP TABLE #fechaanterior;");
            str.AppendLine("DROP TABLE #datostcinit;");
            str.AppendLine("DROP TABLE #fechainicial;");
            return SqlHelper.ExecuteDatatable(str.ToString(), this.ConnectionString, 999);
        }

        /// <summary>
        /// Builds the rows for fecha even when fecha has no documents, using the rate dated exactly
        /// fechafin.
        /// </summary>
        public DataTable GetDataTableSaldoSinMovimientos(string libmayor, DateTime fecha, DateTime fechainittc, string tc, DateTime fechafin)
        {
            StringBuilder str = new StringBuilder();
            // There is no TOP 1 here: a missing rate for fechafin leaves #datostcinit empty, and
            // several rate rows on that date would repeat each output row.
            str.AppendLine($"SELECT tc.fecha, tc.valor, '{String.Format("{0:yyyy-MM-dd}", fechafin)}' as FechaCuenta");
            str.AppendLine("INTO #datostcinit");
            str.AppendLine($"FROM tipos_de_cambios_quavaria tc where tc.fecha = '{String.Format("{0:yyyy-MM-dd}", fechafin)}'");
            str.AppendLine("SELECT F.Deudor as LibrMay, F.Asignacion as Asign, F.TextoCabDocumento as TxtCabDoc, F.Referencia, F.NoDocumento as NoDoc, f.Clase, f.ClvCT as CT, f.ImporteMonedaDocto as ImporteEnMD,");
            str.AppendLine("f.TipoDeCambioDocto as TpCambio, f.MonedaDocto as Mon, f.DocComp, f.CtaMayorPerGan as CtaCP, f.UsuarioClientes as UsuarioFluc, f.TipoDeCambioCompensacion as TCDic, f.FechaContab as FechaDoc, f.ImporteMonedaLocal as ImporteEnML,");
            // EfectoPorDev starts as '' rather than 0 as in the other queries, so SELECT INTO
            // gives it a character type.
            str.AppendLine($"0 as ImporteMN, '' as EfectoPorDev, '{String.Format("{0:yyyy-MM-dd}", fechainittc)}' as FechaTC, '{EscapeSql(tc)}' as TipoCambioTC");
            str.AppendLine("INTO #fechainicial");
            str.AppendLine("FROM " + HeaderTableName + " F");
            str.AppendLine($"WHERE F.Deudor = '{EscapeSql(libmayor)}' and FechaContab = '{String.Format("{0:yyyy-MM-dd}", fecha)}'  and NoDocumento <> '' and CAST(ImporteMonedaDocto  AS float) <> 0");
            // When fecha has no qualifying document, a placeholder row is inserted. It holds the
            // Deudor from libmayor, ImporteEnMD '0', FechaDoc fechafin and the caller's FechaTC
            // and TipoCambioTC, with empty or NULL values elsewhere.
            str.AppendLine("IF NOT EXISTS (SELECT 1 FROM #fechainicial)");
            str.AppendLine("BEGIN");
            str.AppendLine("    INSERT INTO #fechainicial (");
            str.AppendLine("    LibrMay,     ");
            str.AppendLine("    Asign,       ");
            str.AppendLine("    TxtCabDoc,   ");
            str.AppendLine("    Referencia,  ");
            str.AppendLine("    NoDoc,       ");
            str.AppendLine("    Clase,       ");
            str.AppendLine("    CT,          ");
            str.AppendLine("    ImporteEnMD, ");
            str.AppendLine("    TpCambio,    ");
            str.AppendLine("    Mon,         ");
            str.AppendLine("    DocComp,     ");
            str.AppendLine("    CtaCP,       ");
            str.AppendLine("    UsuarioFluc, ");
            str.AppendLine("    TCDic,       ");
            str.AppendLine("    FechaDoc,    ");
            str.AppendLine("    ImporteEnML, ");
            str.AppendLine("    ImporteMN,   ");
            str.AppendLine("    EfectoPorDev,");
            str.AppendLine("    FechaTC,     ");
            str.AppendLine("    TipoCambioTC)");
            str.AppendLine($"    VALUES ('{EscapeSql(libmayor)}', '', '', '', '', '', '', '0', '', '', '', '', '', '', '{String.Format("{0:yyyy-MM-dd}", fechafin)}', NULL, NULL,null, '{String.Format("{0:yyyy-MM-dd}", fechainittc)}', '{EscapeSql(tc)}');");
            str.AppendLine("END;");
            str.AppendLine("SELECT F.LibrMay, F.Asign, F.TxtCabDoc,");
            str.AppendLine("F.Referencia, F.NoDoc, f.Clase, f.FechaDoc, f.CT, f.ImporteEnML, f.ImporteEnMD, f.TpCambio, f.Mon, f.DocComp, f.CtaCP, f.UsuarioFluc, ");
            str.AppendLine("f.TCDic, f.ImporteMN, f.EfectoPorDev, f.FechaTC,f.TipoCambioTC, dti.valor as TCSig, dti.fecha as FechaTCSig,");
            str.AppendLine("CAST(dti.valor-f.TipoCambioTC AS float) AS DevaluacionTC, 0 as SumaMD, 0 as TotalTC");
            str.AppendLine("FROM #fechainicial f");
            // dti.FechaCuenta is fechafin, so real rows (FechaDoc = fecha) join only when fecha
            // equals fechafin. The placeholder row, dated fechafin, joins whenever a rate exists
            // on that day.
            str.AppendLine("INNER JOIN #datostcinit dti ON dti.FechaCuenta = F.FechaDoc;");
            str.AppendLine("DROP TABLE #datostcinit;");
            str.AppendLine("DROP TABLE #fechainicial;");
            return SqlHelper.ExecuteDatatable(str.ToString(), this.ConnectionString, 999);
        }

        /// <summary>
        /// Returns, as text, the compensation rate of the earliest opening row (NoDocumento NULL or
        /// empty) for the Deudor and year; GetDataTableSaldoInit treats null and empty alike as no
        /// rate.
        /// </summary>
        private string existtdc(string libmayor, int año)
        {
            object result = SqlHelper.ExecuteScalar($"SELECT top 1 TipoDeCambioCompensacion FROM  {HeaderTableName} WHERE ISNULL(NoDocumento, '') = '' and Deudor = '{EscapeSql(libmayor)}' and YEAR(FechaContab) = {año} ORDER BY FechaContab asc", this.ConnectionString, 999);

            if (result == null)
                return null;
            return result.ToString();
        }

        /// <summary>
        /// Returns the day before the year's first qualifying movement. The aggregate always yields
        /// one row, so no movements give an empty string when the NULL arrives as DBNull;
        /// GetDataTableSaldoInit only tests for emptiness.
        /// </summary>
        private string existmov(string libmayor, int anio)
        {
            StringBuilder str = new StringBuilder();
            str.AppendLine("SELECT top 1 DATEADD(DAY, -1, MIN(FechaContab)) AS fecha_modificada");
            str.AppendLine("FROM " + HeaderTableName);
            str.AppendLine($"WHERE NoDocumento <> '' and Deudor = '{EscapeSql(libmayor)}' and YEAR(FechaContab) = {anio} and CAST(ImporteMonedaDocto  AS float) <> 0");
            object result = SqlHelper.ExecuteScalar(str.ToString(), this.ConnectionString, 999);

            if (result == null)
                return null;
            return result.ToString();
        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside a '...' literal: AB'C becomes
        /// AB''C. Null stays null, which string concatenation then renders as nothing between the
        /// quotes.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value?.Replace("'", "''");
        }
        #endregion
    }
}
