/*
 * Data access for the FluctuacionCambiariaProveedores book table. It reads live rows, inserts and
 * updates single records through the shared book helpers, and soft-deletes by negating NUM_DOC. It
 * bulk-loads and deletes rows inside a caller's transaction and keeps the table's folio counter in
 * dbCONF_BLOQ. It also builds multi-statement T-SQL batches that pair ledger rows with the
 * exchange rates in tipos_de_cambios_quavaria. All methods share ConnectionString, HeaderTableName
 * and BookInfo, and the constructor fills these only when CONFIG.SystemConnectionString is set.
 * The transactional methods use Transaction.Connection directly, so the caller must pass a
 * transaction whose connection is open.
 */
using JaldeTec.EntityObjects.FluctuacionCambiaria;
using LORVAVEX.MINETRA.CoreFoundation.Common.DataLayer;
using LORVAVEX.MINETRA.CoreFoundation.eBOOK.BusinessLayer;
using LORVAVEX.MINETRA.CoreFoundation.eBOOK.DataLayer;
using LORVAVEX.MINETRA.CoreFoundation.eBook.EntityObjects;
using LORVAVEX.PROCNASA.DataAccess;
using static LORVAVEX.PROCNASA.GLOBAL;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using static LORVAVEX.MINETRA.CoreFoundation.eBOOK.DataLayer.ModEnums;

namespace JaldeTec.DataLayer.FluctacionCambiaria
{
    /// <summary>
    /// Holds no per-call state besides the three members set at construction. Every SQL text
    /// splices HeaderTableName in as the table name, so that field must name a real table before
    /// any query method runs.
    /// </summary>
    public class CLS_FluctuacionProveedores_DAL
    {
        /// <summary>
        /// Used by the non-transactional queries and by the book helpers. The transactional methods
        /// ignore it and use the transaction's own connection instead.
        /// </summary>
        public string ConnectionString { get; set; }
        /// <summary>
        /// Stays empty when the constructor finds no system connection string. In that case Insert
        /// and Update return 0 without writing, and every SQL text gets an empty table name.
        /// </summary>
        public string HeaderTableName = string.Empty;
        /// <summary>
        /// Serves as the book name for CLS_Book.GetBook, Functions.InsertinBook and
        /// Functions.UpdateinBook. The constructor also copies it into HeaderTableName.
        /// </summary>
        public const string BookName = "FluctuacionCambiariaProveedores";
        /// <summary>
        /// Set only by the constructor. UpdateCVE_ENC returns without doing anything while this is
        /// null or its Id is zero or negative.
        /// </summary>
        private CLS_BookInfo BookInfo;

        /// <summary>
        /// Builds the DAL from global configuration. With no configured connection string, the
        /// object is left with a null ConnectionString, an empty HeaderTableName and a null
        /// BookInfo.
        /// </summary>
        public CLS_FluctuacionProveedores_DAL()
        {
            // The guard keeps the book lookup from running against a missing connection string.
            // Callers can still assign ConnectionString and HeaderTableName themselves afterwards.
            if(!string.IsNullOrEmpty(CONFIG.SystemConnectionString))
            {
                ConnectionString = CONFIG.SystemConnectionString;
                HeaderTableName = BookName;
                var bl = new CLS_Book { ConnectionString = ConnectionString };
                // Loads the book's metadata by name through the shared book layer, using the same
                // connection string. Its Id is what UpdateCVE_ENC later writes into CVE_BLOQ.
                BookInfo = bl.GetBook(BookName);
            }
        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside a '...' literal in hand-built SQL.
        /// For example, a'b becomes a''b. A null value is returned as null.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        private DataTable ExecuteAcreedorQuery(string sql, string acreedor, int timeout)
        {
            using (var connection = new SqlConnection(ConnectionString))
            using (var command = new SqlCommand(sql, connection))
            using (var adapter = new SqlDataAdapter(command))
            {
                command.CommandTimeout = timeout;
                // A null acreedor is sent as DBNull. Under SQL Server's default null handling,
                // "Acreedor = @Acreedor" is then never true, so the query returns no rows.
                command.Parameters.AddWithValue("@Acreedor", (object)acreedor ?? DBNull.Value);
                var table = new DataTable();
                adapter.Fill(table);
                return table;
            }
        }

        /// <summary>
        /// Returns every column of every row whose NUM_DOC is positive. Rows negated by Delete drop
        /// out, and rows with NUM_DOC equal to 0 are also left out. The timeout is 900 seconds.
        /// </summary>
        public DataTable GetFluctuacionProveedores()
        {
            try
            {
                var sb = new StringBuilder();
                sb.AppendLine("SELECT * FROM " + HeaderTableName + " WHERE NUM_DOC > 0; ");

                return SqlHelper.ExecuteDatatable(sb.ToString(), ConnectionString, 900);
            }
            catch (Exception ex)
            {
                // The rethrown exception carries only the method name and the original message
                // text. The original exception object is not attached.
                throw new Exception("GetFluctuacionProveedores: " + ex.Message);
            }
        }

        /// <summary>
        /// Maps each property of the record to its column name and hands the list to
        /// Functions.InsertinBook, returning that helper's integer result. It returns 0 when the
        /// record is null or HeaderTableName is empty.
        /// </summary>
        public int Insert(CLS_FluctuacionProveedores_Info FluctuacionProveedor_Info)
        {
            try
            {

                if (FluctuacionProveedor_Info != null)
                {
                    // The string in each entry must match a column of the book table. Update
                    // builds the same list in the same order, so a new column needs adding in both
                    // places.
                    var headerValues = new List<CLS_FieldValues>();

                    headerValues.Add(new CLS_FieldValues("Acreedor", FluctuacionProveedor_Info.Acreedor));
                    headerValues.Add(new CLS_FieldValues("Asignacion", FluctuacionProveedor_Info.Asignacion));
                    headerValues.Add(new CLS_FieldValues("TextoCabDocumento", FluctuacionProveedor_Info.TextoCabDocumento));
                    headerValues.Add(new CLS_FieldValues("Referencia", FluctuacionProveedor_Info.Referencia));
                    headerValues.Add(new CLS_FieldValues("NoDocumento", FluctuacionProveedor_Info.NoDocumento));
                    headerValues.Add(new CLS_FieldValues("Clase", FluctuacionProveedor_Info.Clase));
                    // Dates and numbers travel as text, tagged with FieldType so the book helper
                    // can treat them as date or number values. The parameterless ToString uses the
                    // thread's current culture for that text.
                    headerValues.Add(new CLS_FieldValues("FechaContab", FluctuacionProveedor_Info.FechaContab.ToString(), FieldType.DateValue));
                    headerValues.Add(new CLS_FieldValues("ClvCT", FluctuacionProveedor_Info.ClvCT));
                    headerValues.Add(new CLS_FieldValues("Texto", FluctuacionProveedor_Info.Texto));
                    headerValues.Add(new CLS_FieldValues("ImpMonedaFuerte", FluctuacionProveedor_Info.ImpMonedaFuerte.ToString(), FieldType.NumberValue));
                    headerValues.Add(new CLS_FieldValues("MonedaFuerte", FluctuacionProveedor_Info.MonedaFuerte));
                    headerValues.Add(new CLS_FieldValues("ImporteMonedaLocal", FluctuacionProveedor_Info.ImporteMonedaLocal.ToString(), FieldType.NumberValue));
                    headerValues.Add(new CLS_FieldValues("MonedaLocal", FluctuacionProveedor_Info.MonedaLocal));
                    headerValues.Add(new CLS_FieldValues("ImporteMonedaDocto", FluctuacionProveedor_Info.ImporteMonedaDocto.ToString(), FieldType.NumberValue));
                    headerValues.Add(new CLS_FieldValues("MonedaDocto", FluctuacionProveedor_Info.MonedaDocto));
                    headerValues.Add(new CLS_FieldValues("TipoDeCambioDocto", FluctuacionProveedor_Info.TipoDeCambioDocto.ToString(), FieldType.NumberValue));
                    headerValues.Add(new CLS_FieldValues("DocComp", FluctuacionProveedor_Info.DocComp));
                    // Compensacion is nullable. The null-conditional call yields a null string
                    // when it has no value, while the other date and number fields always produce
                    // text.
                    headerValues.Add(new CLS_FieldValues("Compensacion", FluctuacionProveedor_Info.Compensacion?.ToString(), FieldType.DateValue));
                    headerValues.Add(new CLS_FieldValues("TipoDeCambioCompensacion", FluctuacionProveedor_Info.TipoDeCambioCompensacion.ToString(), FieldType.NumberValue));
                    headerValues.Add(new CLS_FieldValues("CtaMayorPerGan", FluctuacionProveedor_Info.CtaMayorPerGan));
                    headerValues.Add(new CLS_FieldValues("DescripCuenta", FluctuacionProveedor_Info.DescripCuenta));
                    headerValues.Add(new CLS_FieldValues("UsuarioProveedores", FluctuacionProveedor_Info.UsuarioProveedores));

                    
                    // An empty table name means the constructor found no configuration. Nothing is
                    // written in that case, and the method falls through to return 0.
                    if (!string.IsNullOrEmpty(HeaderTableName))
                    {
                        return Functions.InsertinBook(BookName, headerValues, null, ConnectionString);
                    }
                }

            }
            catch (Exception e)
            {
                // Only the message is kept. The exception type and stack trace of the helper's
                // failure are replaced.
                throw new Exception(e.Message);
            }

            // Reached when the record is null or HeaderTableName is empty.
            return 0;
        }

        /// <summary>
        /// Builds the same column list as Insert and passes the record's Id to
        /// Functions.UpdateinBook to choose the row to change. It returns that helper's integer
        /// result, or 0 when the record is null or HeaderTableName is empty.
        /// </summary>
        public int Update(CLS_FluctuacionProveedores_Info FluctuacionProveedor_Info)
        {
            try
            {

                if (FluctuacionProveedor_Info != null)
                {
                    var headerValues = new List<CLS_FieldValues>();

                    headerValues.Add(new CLS_FieldValues("Acreedor", FluctuacionProveedor_Info.Acreedor));
                    headerValues.Add(new CLS_FieldValues("Asignacion", FluctuacionProveedor_Info.Asignacion));
                    headerValues.Add(new CLS_FieldValues("TextoCabDocumento", FluctuacionProveedor_Info.TextoCabDocumento));
                    headerValues.Add(new CLS_FieldValues("Referencia", FluctuacionProveedor_Info.Referencia));
                    headerValues.Add(new CLS_FieldValues("NoDocumento", FluctuacionProveedor_Info.NoDocumento));
                    headerValues.Add(new CLS_FieldValues("Clase", FluctuacionProveedor_Info.Clase));
                    headerValues.Add(new CLS_FieldValues("FechaContab", FluctuacionProveedor_Info.FechaContab.ToString(), FieldType.DateValue));
                    headerValues.Add(new CLS_FieldValues("ClvCT", FluctuacionProveedor_Info.ClvCT));
                    headerValues.Add(new CLS_FieldValues("Texto", FluctuacionProveedor_Info.Texto));
                    headerValues.Add(new CLS_FieldValues("ImpMonedaFuerte", FluctuacionProveedor_Info.ImpMonedaFuerte.ToString(), FieldType.NumberValue));
                    headerValues.Add(new CLS_FieldValues("MonedaFuerte", FluctuacionProveedor_Info.MonedaFuerte));
                    headerValues.Add(new CLS_FieldValues("ImporteMonedaLocal", FluctuacionProveedor_Info.ImporteMonedaLocal.ToString(), FieldType.NumberValue));
                    headerValues.Add(new CLS_FieldValues("MonedaLocal", FluctuacionProveedor_Info.MonedaLocal));
                    headerValues.Add(new CLS_FieldValues("ImporteMonedaDocto", FluctuacionProveedor_Info.ImporteMonedaDocto.ToString(), FieldType.NumberValue));
                    headerValues.Add(new CLS_FieldValues("MonedaDocto", FluctuacionProveedor_Info.MonedaDocto));
                    headerValues.Add(new CLS_FieldValues("TipoDeCambioDocto", FluctuacionProveedor_Info.TipoDeCambioDocto.ToString(), FieldType.NumberValue));
                    headerValues.Add(new CLS_FieldValues("DocComp", FluctuacionProveedor_Info.DocComp));
                    headerValues.Add(new CLS_FieldValues("Compensacion", FluctuacionProveedor_Info.Compensacion?.ToString(), FieldType.DateValue));
                    headerValues.Add(new CLS_FieldValues("TipoDeCambioCompensacion", FluctuacionProveedor_Info.TipoDeCambioCompensacion.ToString(), FieldType.NumberValue));
                    headerValues.Add(new CLS_FieldValues("CtaMayorPerGan", FluctuacionProveedor_Info.CtaMayorPerGan));
                    headerValues.Add(new CLS_FieldValues("DescripCuenta", FluctuacionProveedor_Info.DescripCuenta));
                    headerValues.Add(new CLS_FieldValues("UsuarioProveedores", FluctuacionProveedor_Info.UsuarioProveedores));

                    // This is the same configuration guard as in Insert. Without it the update
                    // would run against an unconfigured book.
                    if (!string.IsNullOrEmpty(HeaderTableName))
                    {
                        // The null argument sits in the same position as in the Insert call.
                        return Functions.UpdateinBook(BookName, headerValues, null, FluctuacionProveedor_Info.Id, ConnectionString);
                    }
                }

            }
            catch (Exception e)
            {
                throw new Exception(e.Message);
            }

            return 0;
        }

        /// <summary>
        /// Soft-deletes by flipping the sign of NUM_DOC on the row whose NUM_DOC equals Id. For
        /// example, Id 15 turns NUM_DOC 15 into -15. The row then fails GetFluctuacionProveedores'
        /// NUM_DOC &gt; 0 filter, and a second call with 15 matches nothing. Id is formatted into
        /// the text as a number. The helper's return value is converted to int and returned.
        /// </summary>
        public int Delete(int Id)
        {
            return Convert.ToInt32(SqlHelper.ExecuteNonQuery(string.Format("UPDATE {0} SET NUM_DOC = NUM_DOC * -1 WHERE NUM_DOC = {1}; SELECT @@RowCount ", HeaderTableName, Id), ConnectionString));
        }

        /// <summary>
        /// Streams the rows of dt into the book table within the caller's transaction, so they
        /// commit or roll back with the caller's other work. Only the columns named in ColumnsList
        /// are copied, each to the destination column of the same name. The copy timeout is 1000
        /// seconds.
        /// </summary>
        public void BulkIns(DataTable dt, List<string /*Columns*/> ColumnsList, SqlTransaction Transaction)
        {
            try
            {
                // Reading Transaction.Connection throws a NullReferenceException when Transaction
                // is null. The bulk copy must also be enlisted in the same transaction that owns
                // the connection.
                using (var sqlBulkCopy = new SqlBulkCopy(Transaction.Connection, SqlBulkCopyOptions.Default, Transaction))
                {
                    foreach (var column in ColumnsList)
                    {
                        // Each name must exist both as a column of dt and as a column of the
                        // table. A mismatched mapping makes WriteToServer fail.
                        sqlBulkCopy.ColumnMappings.Add(new SqlBulkCopyColumnMapping(column, column));
                    }

                    sqlBulkCopy.DestinationTableName = HeaderTableName;
                    sqlBulkCopy.BulkCopyTimeout = 1000;
                    sqlBulkCopy.WriteToServer(dt);
                    // Close is called explicitly before the using block disposes the same object.
                    sqlBulkCopy.Close();
                }
            }
            catch (Exception e)
            {
                // Wraps any failure with the method name. Only the message text of the original
                // exception is kept.
                throw new Exception("BulkIns: " + e.Message);
            }
        }

        /// <summary>
        /// Writes a new value into FOL_ACT on the active ('A') dbCONF_BLOQ row whose DES_BLOQ
        /// equals the table name. GetRecordNumber reads the same column with the same filter, so a
        /// caller can read the counter, add the rows it inserted and write it back inside one
        /// transaction.
        /// </summary>
        public void UpdateCurrentRecordNumber(int NewTotalOfFolios, SqlTransaction Transaction)
        {
            try
            {
                var sb = new StringBuilder();
                // The table name is placed inside quotes as a literal, while NewTotalOfFolios goes
                // in as a plain number. If no active row matches, the update changes nothing and
                // raises no error.
                sb.AppendLine(string.Format("UPDATE dbCONF_BLOQ SET FOL_ACT ={0} WHERE DES_BLOQ = '{1}' AND ESTATUS ='A'", NewTotalOfFolios, HeaderTableName));
                SqlHelper.ExecuteNonQuery(sb.ToString(), Transaction.Connection, Transaction, 900);
            }
            catch (Exception e)
            {
                throw new Exception("UpdateCurrentRecordNumber " + HeaderTableName + ": " + e.Message);
            }
        }

        /// <summary>
        /// Returns FOL_ACT of the active dbCONF_BLOQ row for this table. Convert.ToInt32 turns a
        /// null result into 0 and throws on DBNull. An absent row therefore reads as 0 when the
        /// helper returns null, and a NULL FOL_ACT ends in the wrapped exception.
        /// </summary>
        public int GetRecordNumber(SqlTransaction Transaction)
        {
            try
            {
                var sb = new StringBuilder();
                sb.AppendLine("SELECT FOL_ACT FROM dbCONF_BLOQ WHERE DES_BLOQ = '" + HeaderTableName + "' AND ESTATUS ='A'");

                return Convert.ToInt32(SqlHelper.ExecuteScalar(sb.ToString(), Transaction.Connection, Transaction, 900));
            }
            catch (Exception e)
            {
                throw new Exception("GetRecordNumber " + HeaderTableName + ": " + e.Message);
            }
        }

        /// <summary>
        /// Stamps BookInfo.Id into the CVE_BLOQ column within the caller's transaction. When the
        /// constructor could not load the book, or its Id is zero or negative, the method returns
        /// without touching the table.
        /// </summary>
        public void UpdateCVE_ENC(SqlTransaction Transaction)
        {
            try
            {
                if(BookInfo == null || BookInfo.Id <=0)
                {
                    return;
                }

                var CVE_ENC = BookInfo.Id;
                var sb = new StringBuilder();
                // The statement has no WHERE clause, so it sets CVE_BLOQ on every row of the
                // table, including rows soft-deleted by Delete.
                sb.AppendLine(string.Format("UPDATE {0} SET CVE_BLOQ ={1};", HeaderTableName, CVE_ENC));
                SqlHelper.ExecuteNonQuery(sb.ToString(), Transaction.Connection, Transaction, 900);
            }
            catch (Exception e)
            {
                throw new Exception("UpdateCVE_ENC " + HeaderTableName + ": " + e.Message);
            }
        }
        
        public System.Data.DataTable SelectCuentasmeses(string libmayor, int anio)
        {
            var building = new StringBuilder();
            building.Append(string.Format("select month(FechaContab) as mes from {0} where YEAR(FechaContab)= {1} and Acreedor = @Acreedor and CAST(ImporteMonedaDocto  AS float) <> 0 and NoDocumento <> '' order by FechaContab asc ", HeaderTableName, anio));
            return ExecuteAcreedorQuery(building.ToString(), libmayor, 999);
        }

        /// <summary>
        /// Returns NoDocumento as nodoc and FechaContab as fechadoc for the acreedor's records in
        /// the year with a non-zero ImporteMonedaDocto, ordered by date. Unlike SelectCuentasmeses,
        /// records with an empty NoDocumento are included. The CASE expression returns NoDocumento
        /// as stored, including NULL.
        /// </summary>
        public System.Data.DataTable SelectfechaCuentas(string libmayor, int anio)
        {
            var building = new StringBuilder();
            building.Append(string.Format("select CASE WHEN NoDocumento = '' THEN '' ELSE NoDocumento END AS nodoc, FechaContab as fechadoc from {0} where YEAR(FechaContab)= {1} and Acreedor = @Acreedor and CAST(ImporteMonedaDocto  AS float) <> 0 order by FechaContab asc ", HeaderTableName, anio));
            return ExecuteAcreedorQuery(building.ToString(), libmayor, 999);
        }

        /// <summary>
        /// Returns only the records whose NoDocumento is exactly empty, without the amount filter.
        /// A NULL NoDocumento is left out, because NULL = '' is not true.
        /// </summary>
        public DataTable SelectfechaCuentasInicial(string libmayor, int anio)
        {
            StringBuilder building = new StringBuilder();
            building.Append(string.Format("select CASE WHEN NoDocumento = '' THEN '' ELSE NoDocumento END AS nodoc, FechaContab as fechadoc from {0} where YEAR(FechaContab)= {1} and Acreedor = @Acreedor and NoDocumento = '' order by FechaContab asc", HeaderTableName, anio));
            return ExecuteAcreedorQuery(building.ToString(), libmayor, 999);
        }

        /// <summary>
        /// Builds and runs one T-SQL batch that yields the acreedor's opening row for the year,
        /// priced against a reference exchange rate. existmov decides whether the year has
        /// documented movements, and existtdc whether the opening row carries its own compensation
        /// rate. That gives four batch variants. Each variant fills #fechaanterior with a reference
        /// date and #datostcinit with the latest rate on or before it. It then fills #fechainicial
        /// with one opening row and its starting rate, and computes DevaluacionTC and TotalTC from
        /// the two rates.
        /// </summary>
        public System.Data.DataTable GetDataTableSaldoInit(string libmayor, int año)
        {
            // libmayor is spliced into quoted literals in every variant. The escaped value is also
            // what existmov and existtdc receive.
            libmayor = EscapeSql(libmayor);
            StringBuilder building_table_init = new StringBuilder();
            StringBuilder building_table_end = new StringBuilder();

            // existmov's MIN aggregate always returns a row, so a year with no movements comes
            // back as DBNull. DBNull.ToString() gives an empty string, which is why IsNullOrEmpty
            // is the test here.
            if (string.IsNullOrEmpty(existmov(libmayor, año)))
            {
                // existtdc returns null when the year has no opening row, and an empty string when
                // that row's TipoDeCambioCompensacion is NULL. In both cases the starting rate
                // comes from the rate table instead of the row.
                if (string.IsNullOrEmpty(existtdc(libmayor, año)))
                {
                    building_table_init.AppendLine("SELECT fecha, valor, '" + libmayor + "' as libmay");
                    building_table_init.AppendLine("into #TDC");
                    building_table_init.AppendLine("FROM (");
                    // Ranks the rates of the year before año from newest to oldest. The outer
                    // filter keeps rank 2, the second-newest rate date of that year. The outer
                    // literal replaces the inner empty libmay with the acreedor, so the result can
                    // be joined on Acreedor.
                    building_table_init.AppendLine("SELECT tc.fecha, tc.valor, '' AS libmay, ROW_NUMBER() OVER (ORDER BY tc.fecha DESC) AS row_num");
                    building_table_init.AppendLine(string.Format("FROM tipos_de_cambios_quavaria tc WHERE YEAR(tc.fecha) = {0}", año-1));
                    building_table_init.AppendLine(") AS RankedData");
                    building_table_init.AppendLine("WHERE ");
                    building_table_init.AppendLine("row_num = 2;");

                    building_table_init.AppendLine("SELECT TOP 1 F.Acreedor as LibrMay, F.Asignacion as Asign, F.TextoCabDocumento as TxtCabDoc, F.Referencia, F.NoDocumento as NoDoc, f.Clase, f.ClvCT as CT, f.ImporteMonedaDocto as ImporteEnMD,");
                    building_table_init.AppendLine("F.TipoDeCambioDocto as TpCambio, f.MonedaDocto as Mon, f.DocComp, f.CtaMayorPerGan as CtaCP, f.UsuarioProveedores as UsuarioFluc,");
                    building_table_init.AppendLine("f.TipoDeCambioCompensacion as TCDic, f.FechaContab as FechaDoc, f.ImporteMonedaLocal as ImporteEnML, 0 as ImporteMN, 0 as EfectoPorDev, TC.fecha as FechaTC, tc.valor as TipoCambioTC");
                    building_table_init.AppendLine("INTO #fechainicial");
                    building_table_init.AppendLine("FROM " + HeaderTableName + " F");
                    // This is an inner join on the one-row #TDC. If the previous year has fewer
                    // than two rate dates, #TDC is empty, #fechainicial gets no row and the batch
                    // returns an empty table.
                    building_table_init.AppendLine("INNER JOIN #TDC TC ON TC.libmay = F.Acreedor");
                    // isnull(...,'') treats a NULL NoDocumento as empty, so both count as the
                    // opening row.
                    building_table_init.AppendLine(string.Format("WHERE F.Acreedor = '{0}' AND isnull(F.NoDocumento,'')  = '' and YEAR(FechaContab) = {1};", libmayor, año));
                    building_table_init.AppendLine("drop table #TDC");
                }
                else
                {
                    // Here the opening row's own TipoDeCambioCompensacion becomes TipoCambioTC.
                    // The LEFT JOIN only supplies FechaTC from a rate whose value equals
                    // TipoDeCambioDocto, and FechaTC is NULL when no rate has that value.
                    building_table_init.AppendLine("SELECT TOP 1 F.Acreedor as LibrMay, F.Asignacion as Asign, F.TextoCabDocumento as TxtCabDoc,");
                    building_table_init.AppendLine("F.Referencia, F.NoDocumento as NoDoc, f.Clase, f.ClvCT as CT, f.ImporteMonedaDocto as ImporteEnMD,");
                    building_table_init.AppendLine("f.TipoDeCambioDocto as TpCambio, f.MonedaDocto as Mon, f.DocComp, f.CtaMayorPerGan as CtaCP, f.UsuarioProveedores as UsuarioFluc,");
                    building_table_init.AppendLine("f.TipoDeCambioCompensacion as TCDic, f.FechaContab as FechaDoc, f.ImporteMonedaLocal as ImporteEnML, 0 as ImporteMN, 0 as EfectoPorDev, TC.fecha as FechaTC, f.TipoDeCambioCompensacion as TipoCambioTC");
                    building_table_init.AppendLine("INTO #fechainicial");
                    building_table_init.AppendLine("FROM " + HeaderTableName + " F");
                    building_table_init.AppendLine("LEFT JOIN tipos_de_cambios_quavaria TC ON TC.valor = F.TipoDeCambioDocto");
                    building_table_init.AppendLine(string.Format("WHERE F.Acreedor = '{0}' AND isnull(F.NoDocumento,'') = '' and YEAR(FechaContab) = {1};", libmayor, año));
                }

                // With no movements in the year, the reference date is the first of January of
                // año. The batch writes it as a literal string. The row comes out only when an
                // opening row exists, and the empty "no" column is the join key used later.
                building_table_end.AppendLine(string.Format("SELECT top 1 '{0}-01-01' AS fecha_modificada,'' as no", año));
                building_table_end.AppendLine("INTO #fechaanterior");
                building_table_end.AppendLine("FROM " + HeaderTableName);
                building_table_end.AppendLine(string.Format("WHERE isnull(NoDocumento,'') = '' and Acreedor = '{0}' and YEAR(FechaContab) = {1}", libmayor, año));

                // Picks the newest rate dated on or before the reference date. If #fechaanterior
                // is empty, the subquery is NULL and no rate is picked.
                building_table_end.AppendLine("SELECT top 1 tc.fecha, tc.valor, '' as no");
                building_table_end.AppendLine("INTO #datostcinit");
                building_table_end.AppendLine("FROM tipos_de_cambios_quavaria tc");
                building_table_end.AppendLine("where tc.fecha <= (select fecha_modificada from #fechaanterior) ORDER BY tc.fecha DESC");

                // The opening-row statements are placed after #datostcinit is built and before the
                // final SELECT, which reads #fechainicial. This order must be kept.
                building_table_end.AppendLine(building_table_init.ToString() ?? "");

                // DevaluacionTC is the reference rate minus the starting rate, and TotalTC is
                // ImporteEnMD times that difference. For example, an amount of 1000 with a
                // starting rate of 17.50 and a reference rate of 18.00 gives DevaluacionTC 0.5 and
                // TotalTC 500.
                building_table_end.AppendLine("SELECT top 1 F.LibrMay, F.Asign, F.TxtCabDoc, F.Referencia, F.NoDoc, f.Clase, f.FechaDoc, f.CT, f.ImporteEnML, f.ImporteEnMD,");
                building_table_end.AppendLine("f.TpCambio, f.Mon, f.DocComp, f.CtaCP, f.UsuarioFluc, f.TCDic, f.ImporteMN, f.EfectoPorDev, f.FechaTC,f.TipoCambioTC,");
                building_table_end.AppendLine("dti.valor as TCSig, dti.fecha as FechaTCSig, CAST(dti.valor-f.TipoCambioTC AS float) AS DevaluacionTC,");
                building_table_end.AppendLine("CAST(ImporteEnMD AS float) as SumaMD, CAST(ImporteEnMD AS float)*CAST(dti.valor-f.TipoCambioTC AS float) as TotalTC");
                building_table_end.AppendLine("FROM #fechainicial f");
                // dti.no is always empty and the opening row's NoDoc is NULL or empty. The join
                // therefore pairs the single opening row with the single rate row.
                building_table_end.AppendLine("INNER JOIN #datostcinit dti ON dti.no = isnull(F.NoDoc,'');");

                // Drops the three temporary tables before the batch returns, so the connection
                // does not keep them.
                building_table_end.AppendLine("DROP TABLE #fechaanterior;");
                building_table_end.AppendLine("DROP TABLE #datostcinit;");
                building_table_end.AppendLine("DROP TABLE #fechainicial;");
            }
            else
            {
                // The year has documented movements. The opening row's starting rate is chosen
                // with the same two-way split on existtdc as above.
                if (string.IsNullOrEmpty(existtdc(libmayor, año)))
                {
                    building_table_init.AppendLine("SELECT fecha, valor, '" + libmayor + "' as libmay");
                    building_table_init.AppendLine("into #TDC");
                    building_table_init.AppendLine("FROM (");
                    building_table_init.AppendLine("SELECT tc.fecha, tc.valor, '' AS libmay, ROW_NUMBER() OVER (ORDER BY tc.fecha DESC) AS row_num");
                    building_table_init.AppendLine("FROM tipos_de_cambios_quavaria tc");
                    // As in the no-movement branch, this takes the second-newest rate date of the
                    // year before año.
                    building_table_init.AppendLine(string.Format("WHERE YEAR(tc.fecha) = {0}", año - 1));
                    building_table_init.AppendLine(") AS RankedData");
                    building_table_init.AppendLine("WHERE");
                    building_table_init.AppendLine("row_num = 2;");

                    building_table_init.AppendLine("SELECT TOP 1 F.Acreedor as LibrMay, F.Asignacion as Asign, F.TextoCabDocumento as TxtCabDoc, F.Referencia, F.NoDocumento as NoDoc, f.Clase, f.ClvCT as CT, f.ImporteMonedaDocto as ImporteEnMD,");
                    building_table_init.AppendLine("F.TipoDeCambioDocto as TpCambio, f.MonedaDocto as Mon, f.DocComp, f.CtaMayorPerGan as CtaCP, f.UsuarioProveedores as UsuarioFluc, f.TipoDeCambioCompensacion as TCDic, f.FechaContab as FechaDoc, f.ImporteMonedaLocal as ImporteEnML,");
                    building_table_init.AppendLine("0 as ImporteMN, 0 as EfectoPorDev, TC.fecha as FechaTC, tc.valor as TipoCambioTC");
                    building_table_init.AppendLine("INTO #fechainicial");
                    building_table_init.AppendLine("FROM " + HeaderTableName + " F");
                    building_table_init.AppendLine("INNER JOIN #TDC TC ON TC.libmay = F.Acreedor");
                    building_table_init.AppendLine(string.Format("WHERE F.Acreedor = '{0}' AND isnull(F.NoDocumento,'') = '' and YEAR(FechaContab) = {1};", libmayor, año));
                    building_table_init.AppendLine("drop table #TDC");
                }
                else
                {
                    building_table_init.AppendLine("SELECT TOP 1 F.Acreedor as LibrMay, F.Asignacion as Asign, F.TextoCabDocumento as TxtCabDoc, F.Referencia, F.NoDocumento as NoDoc, f.Clase, f.ClvCT as CT, f.ImporteMonedaDocto as ImporteEnMD,");
                    building_table_init.AppendLine("f.TipoDeCambioDocto as TpCambio, f.MonedaDocto as Mon, f.DocComp, f.CtaMayorPerGan as CtaCP, f.UsuarioProveedores as UsuarioFluc, f.TipoDeCambioCompensacion as TCDic, f.FechaContab as FechaDoc, f.ImporteMonedaLocal as ImporteEnML, 0 as ImporteMN, 0 as EfectoPorDev, TC.fecha as FechaTC, f.TipoDeCambioCompensacion as TipoCambioTC");
                    building_table_init.AppendLine("INTO #fechainicial");
                    building_table_init.AppendLine("FROM " + HeaderTableName + " F");
                    // Unlike the no-movement branch, FechaTC is looked up by matching the rate
                    // value to TipoDeCambioCompensacion rather than TipoDeCambioDocto.
                    building_table_init.AppendLine("LEFT JOIN tipos_de_cambios_quavaria TC ON TC.valor = F.TipoDeCambioCompensacion");
                    building_table_init.AppendLine(string.Format("WHERE F.Acreedor = '{0}' AND isnull(F.NoDocumento,'')  = '' and YEAR(FechaContab) = {1};", libmayor, año));
                }

                // The reference date is the day before the earliest documented record of the year.
                // A record counts only if its compensation rate is non-zero. A NULL rate counts as
                // 1 when MonedaLocal is 'MXP' and as 0, which excludes it, otherwise. For example,
                // an earliest qualifying record on the 10th gives the 9th. If none qualify, MIN is
                // NULL and the result is empty.
                building_table_end.AppendLine("SELECT top 1 DATEADD(DAY, -1, MIN(FechaContab)) AS fecha_modificada,'' as no");
                building_table_end.AppendLine("INTO #fechaanterior");
                building_table_end.AppendLine("FROM " + HeaderTableName);
                building_table_end.AppendLine(string.Format("WHERE NoDocumento <> '' and Acreedor = '{0}' and YEAR(FechaContab) = {1} and CAST(isnull(TipoDeCambioCompensacion, iif(MonedaLocal = 'MXP', 1, 0))  AS float) <> 0", libmayor, año));

                building_table_end.AppendLine("SELECT top 1 tc.fecha, tc.valor, '' as no");
                building_table_end.AppendLine("INTO #datostcinit");
                building_table_end.AppendLine("FROM tipos_de_cambios_quavaria tc");
                building_table_end.AppendLine("where tc.fecha <= (select fecha_modificada from #fechaanterior) ORDER BY tc.fecha DESC");

                building_table_end.AppendLine(building_table_init.ToString() ?? "");

                building_table_end.AppendLine("SELECT top 1 F.LibrMay, F.Asign, F.TxtCabDoc, F.Referencia, F.NoDoc, f.Clase, f.FechaDoc, f.CT, f.ImporteEnML, f.ImporteEnMD,");
                building_table_end.AppendLine("f.TpCambio, f.Mon, f.DocComp, f.CtaCP, f.UsuarioFluc, f.TCDic, f.ImporteMN, f.EfectoPorDev, f.FechaTC,f.TipoCambioTC,");
                building_table_end.AppendLine("dti.valor as TCSig, dti.fecha as FechaTCSig, CAST(dti.valor-f.TipoCambioTC AS float) AS DevaluacionTC,");
                // Here ISNULL turns a missing product into 0. The no-movement branch leaves
                // TotalTC NULL in the same case.
                building_table_end.AppendLine("CAST(ImporteEnMD AS float) as SumaMD, ISNULL(CAST(ImporteEnMD AS float)*CAST(dti.valor-f.TipoCambioTC AS float), 0) as TotalTC");
                building_table_end.AppendLine("FROM #fechainicial f");
                building_table_end.AppendLine("INNER JOIN #datostcinit dti ON dti.no = isnull(F.NoDoc,'');");

                building_table_end.AppendLine("DROP TABLE #fechaanterior;");
                building_table_end.AppendLine("DROP TABLE #datostcinit;");
                building_table_end.AppendLine("DROP TABLE #fechainicial;");
            }

            // The whole batch runs as one command with a 999-second timeout. Its last SELECT
            // supplies the returned table.
            return SqlHelper.ExecuteDatatable(building_table_end.ToString(), ConnectionString, 999);
        }

        /// <summary>
        /// Returns the latest rate date found in the given year and month. MAX always yields a row,
        /// so a month with no rates comes back as DBNull, which ToString turns into an empty
        /// string. Null is returned only if the helper itself returns null.
        /// </summary>
        public string SelectMesFatante(int anio, int mes)
        {   
            var fecha = SqlHelper.ExecuteScalar(string.Format(@" select max(fecha) as fecha from tipos_de_cambios_quavaria where YEAR(fecha) = {0} and MONTH(fecha) = {1}
            ",anio, mes), ConnectionString, 999);

            return fecha == null ? null : fecha.ToString();
        }

        /// <summary>
        /// Returns the acreedor's documented records dated exactly on fecha. Each carries the
        /// caller's starting rate tc and date fechainittc, and is paired with the newest rate on or
        /// before a cutoff date. The cutoff is the last day of fecha's month when fecha is one of
        /// that month's last two days, and fecha otherwise. SumaMD and TotalTC are fixed at 0.
        /// </summary>
        public System.Data.DataTable GetDataTableSaldoFinal(string libmayor, DateTime fecha, DateTime fechainittc, string tc)
        {
            libmayor = EscapeSql(libmayor);
            tc = EscapeSql(tc);
            DateTime ultimoDiaDelMes = new DateTime(fecha.Year, fecha.Month, DateTime.DaysInMonth(fecha.Year, fecha.Month));
            // Starts as the day before the month's last day. The checks below turn it into the
            // cutoff.
            DateTime ultimoDiaDelMesA = new DateTime(fecha.Year, fecha.Month, DateTime.DaysInMonth(fecha.Year, fecha.Month)).AddDays(-1);

            // When fecha is either of the month's last two days, the inner test is also true, so
            // the cutoff moves to the last day. For example, the 30th of a 31-day month gives the
            // 31st, while the 15th stays the 15th.
            if (ultimoDiaDelMesA == fecha || ultimoDiaDelMes == fecha)
            {
                if (fecha == ultimoDiaDelMesA.AddDays(1) || fecha == ultimoDiaDelMesA)
                {
                    ultimoDiaDelMesA = ultimoDiaDelMes;
                }
            }
            else
            {
                ultimoDiaDelMesA = fecha;
            }

            StringBuilder building_table_init = new StringBuilder();

            #region creacion

            // Records the earliest documented, non-zero record on or after the cutoff, along with
            // the cutoff text.
            building_table_init.AppendLine(string.Format("SELECT min(FechaContab) AS fecha_modificada, '' as no, '{0:yyyy-MM-dd}' as FechaCuenta", ultimoDiaDelMesA));
            building_table_init.AppendLine("INTO #fechaanterior");
            building_table_init.AppendLine("FROM " + HeaderTableName);
            building_table_init.AppendLine(string.Format("WHERE NoDocumento <> '' and Acreedor = '{0}' and FechaContab >= '{1:yyyy-MM-dd}' and CAST(ImporteMonedaDocto AS float) <> 0", libmayor, ultimoDiaDelMesA));

            // Takes the newest rate dated on or before the cutoff. It is tagged with fecha as text
            // so the final join can match it to the records.
            building_table_init.AppendLine(string.Format("SELECT TOP 1 tc.fecha, tc.valor, '{0:yyyy-MM-dd}' as FechaCuenta", fecha));
            building_table_init.AppendLine("INTO #datostcinit");
            building_table_init.AppendLine("FROM tipos_de_cambios_quavaria tc");
            building_table_init.AppendLine(string.Format("where tc.fecha <= '{0:yyyy-MM-dd}' ORDER BY tc.fecha DESC", ultimoDiaDelMesA));

            building_table_init.AppendLine("SELECT F.Acreedor as LibrMay, F.Asignacion as Asign, F.TextoCabDocumento as TxtCabDoc, F.Referencia, F.NoDocumento as NoDoc, f.Clase, f.ClvCT as CT, f.ImporteMonedaDocto as ImporteEnMD,");
            building_table_init.AppendLine("f.TipoDeCambioDocto as TpCambio, f.MonedaDocto as Mon, f.DocComp, f.CtaMayorPerGan as CtaCP, f.UsuarioProveedores as UsuarioFluc, f.TipoDeCambioCompensacion as TCDic, f.FechaContab as FechaDoc, f.ImporteMonedaLocal as ImporteEnML,");
            // fechainittc and the escaped tc are written in as quoted text. DevaluacionTC
            // therefore depends on SQL Server converting that text to the type of valor during the
            // subtraction.
            building_table_init.AppendLine(string.Format("0 as ImporteMN, 0 as EfectoPorDev, '{0:yyyy-MM-dd}' as FechaTC, '{1}' as TipoCambioTC", fechainittc, tc));
            building_table_init.AppendLine("INTO #fechainicial");
            building_table_init.AppendLine("FROM " + HeaderTableName + " F");
            // Only documented records with a non-zero amount on exactly fecha are kept.
            building_table_init.AppendLine(string.Format("WHERE F.Acreedor = '{0}' and FechaContab = '{1:yyyy-MM-dd}' and NoDocumento <> '' and CAST(ImporteMonedaDocto AS float) <> 0", libmayor, fecha));
            #endregion

            building_table_init.AppendLine("SELECT F.LibrMay, F.Asign, F.TxtCabDoc,");
            building_table_init.AppendLine("F.Referencia, F.NoDoc, f.Clase, f.FechaDoc, f.CT, f.ImporteEnML, f.ImporteEnMD, f.TpCambio, f.Mon, f.DocComp, f.CtaCP, f.UsuarioFluc,");
            building_table_init.AppendLine("f.TCDic, f.ImporteMN, f.EfectoPorDev, f.FechaTC,f.TipoCambioTC, dti.valor as TCSig, dti.fecha as FechaTCSig,  CAST(dti.valor - f.TipoCambioTC AS float) AS DevaluacionTC,0 as SumaMD, 0 as TotalTC");
            building_table_init.AppendLine("FROM #fechainicial f");
            // This compares the text date with FechaContab, the same comparison the filter above
            // made. Every kept record pairs with the one rate row, and if no rate exists on or
            // before the cutoff, the result is empty.
            building_table_init.AppendLine("INNER JOIN #datostcinit dti ON dti.FechaCuenta = F.FechaDoc;");

            building_table_init.AppendLine("DROP TABLE #fechaanterior;");
            building_table_init.AppendLine("DROP TABLE #datostcinit;");
            building_table_init.AppendLine("DROP TABLE #fechainicial;");

            return SqlHelper.ExecuteDatatable(building_table_init.ToString(), ConnectionString, 999);
        }

        /// <summary>
        /// Like GetDataTableSaldoFinal, this returns the acreedor's documented records dated
        /// exactly on fecha, with the caller's starting rate. The reference rate is the newest one
        /// on or before the day before the next documented record after fecha. For example, fecha
        /// on the 5th and the next record on the 12th give the newest rate on or before the 11th.
        /// With no later record, the result is empty.
        /// </summary>
        public System.Data.DataTable GetDataTableSaldo(string libmayor, DateTime fecha,DateTime fechainittc, string tc)
        {
            libmayor = EscapeSql(libmayor);
            tc = EscapeSql(tc);
            StringBuilder building_table_init = new StringBuilder();

            #region creacion

            building_table_init.AppendLine("SELECT");
            building_table_init.AppendLine("DATEADD(DAY, -1, MIN(FechaContab)) AS fecha_modificada,");
            building_table_init.AppendLine("'' as no,");
            building_table_init.AppendLine(string.Format("'{0:yyyy-MM-dd}' as FechaCuenta", fecha));
            building_table_init.AppendLine("INTO #fechaanterior");
            building_table_init.AppendLine("FROM " + HeaderTableName);
            // The comparison is strictly greater than fecha, so records on fecha itself do not set
            // the reference date.
            building_table_init.AppendLine(string.Format("WHERE NoDocumento <> '' and Acreedor = '{0}' and FechaContab >'{1:yyyy-MM-dd}' and CAST(ImporteMonedaDocto  AS float) <> 0", libmayor, fecha));

            building_table_init.AppendLine(string.Format("SELECT TOP 1 tc.fecha, tc.valor, '{0:yyyy-MM-dd}' as FechaCuenta", fecha));
            building_table_init.AppendLine("INTO #datostcinit");
            building_table_init.AppendLine("FROM tipos_de_cambios_quavaria tc");
            building_table_init.AppendLine("where tc.fecha <= (select fecha_modificada from #fechaanterior) ORDER BY tc.fecha DESC");

            building_table_init.AppendLine("SELECT");
            building_table_init.AppendLine("F.Acreedor as LibrMay, F.Asignacion as Asign, F.TextoCabDocumento as TxtCabDoc, F.Referencia, F.NoDocumento as NoDoc, f.Clase, f.ClvCT as CT, f.ImporteMonedaDocto as ImporteEnMD,");
            building_table_init.AppendLine("f.TipoDeCambioDocto as TpCambio, f.MonedaDocto as Mon, f.DocComp, f.CtaMayorPerGan as CtaCP, f.UsuarioProveedores as UsuarioFluc, f.TipoDeCambioCompensacion as TCDic, f.FechaContab as FechaDoc, f.ImporteMonedaLocal as ImporteEnML,");
            building_table_init.AppendLine(string.Format("0 as ImporteMN, 0 as EfectoPorDev, '{0:yyyy-MM-dd}' as FechaTC, '{1}' as TipoCambioTC", fechainittc, tc));
            building_table_init.AppendLine("INTO #fechainicial");
            building_table_init.AppendLine("FROM " + HeaderTableName + " F");
            building_table_init.AppendLine(string.Format("WHERE F.Acreedor = '{0}' and FechaContab = '{1:yyyy-MM-dd}'  and NoDocumento <> '' and CAST(ImporteMonedaDocto  AS float) <> 0", libmayor, fecha));
            #endregion

            building_table_init.AppendLine("SELECT");
            building_table_init.AppendLine("F.LibrMay, F.Asign, F.TxtCabDoc, F.Referencia, F.NoDoc, f.Clase, f.FechaDoc, f.CT, f.ImporteEnML, f.ImporteEnMD,");
            // An empty or NULL starting rate is read as 1 before the float cast. For example, tc
            // passed as '' gives TipoCambioTC 1 and DevaluacionTC equal to TCSig minus 1.
            building_table_init.AppendLine("f.TpCambio, f.Mon, f.DocComp, f.CtaCP, f.UsuarioFluc, f.TCDic, f.ImporteMN, f.EfectoPorDev, f.FechaTC, CAST(isnull(iif(f.TipoCambioTC = '', '1', f.TipoCambioTC), '1') AS float) as TipoCambioTC,");
            building_table_init.AppendLine("dti.valor as TCSig, dti.fecha as FechaTCSig, CAST(dti.valor-isnull(iif(f.TipoCambioTC = '', '1', f.TipoCambioTC), '1') AS float) AS DevaluacionTC, 0 as SumaMD, 0 as TotalTC");
            building_table_init.AppendLine("FROM #fechainicial f");
            building_table_init.AppendLine("INNER JOIN #datostcinit dti ON dti.FechaCuenta = F.FechaDoc;");

            building_table_init.AppendLine("DROP TABLE #fechaanterior;");
            building_table_init.AppendLine("DROP TABLE #datostcinit;");
            building_table_init.AppendLine("DROP TABLE #fechainicial;");

            return SqlHelper.ExecuteDatatable(building_table_init.ToString(), ConnectionString, 999);
        }

        /// <summary>
        /// Returns the acreedor's documented records on fecha, priced against the rate dated
        /// exactly on fechafin. When there are no such records, it returns a placeholder row
        /// instead. That lets a period without movements still report its rate difference. SumaMD
        /// and TotalTC are fixed at 0.
        /// </summary>
        public System.Data.DataTable GetDataTableSaldoSinMovimientos(string libmayor, DateTime fecha, DateTime fechainittc, string tc, DateTime fechafin)
        {
            libmayor = EscapeSql(libmayor);
            tc = EscapeSql(tc);
            StringBuilder building_table_init = new StringBuilder();

            #region creacion

            building_table_init.AppendLine(string.Format("SELECT tc.fecha, tc.valor, '{0:yyyy-MM-dd}' as FechaCuenta", fechafin));
            building_table_init.AppendLine("INTO #datostcinit");
            // This is an exact-date match with no fallback to an earlier rate. Without a rate on
            // fechafin, #datostcinit is empty and so is the result.
            building_table_init.AppendLine(string.Format("FROM tipos_de_cambios_quavaria tc where tc.fecha = '{0:yyyy-MM-dd}'", fechafin));

            building_table_init.AppendLine("SELECT F.Acreedor as LibrMay, F.Asignacion as Asign, F.TextoCabDocumento as TxtCabDoc, F.Referencia, F.NoDocumento as NoDoc, f.Clase, f.ClvCT as CT, f.ImporteMonedaDocto as ImporteEnMD,");
            building_table_init.AppendLine("f.TipoDeCambioDocto as TpCambio, f.MonedaDocto as Mon, f.DocComp, f.CtaMayorPerGan as CtaCP, f.UsuarioProveedores as UsuarioFluc, f.TipoDeCambioCompensacion as TCDic, f.FechaContab as FechaDoc, f.ImporteMonedaLocal as ImporteEnML,");
            // EfectoPorDev starts as an empty string here, where the other methods use 0.
            building_table_init.AppendLine(string.Format("0 as ImporteMN, '' as EfectoPorDev, '{0:yyyy-MM-dd}' as FechaTC, '{1}' as TipoCambioTC", fechainittc, tc));
            building_table_init.AppendLine("INTO #fechainicial");
            building_table_init.AppendLine("FROM " + HeaderTableName + " F");
            building_table_init.AppendLine(string.Format("WHERE F.Acreedor = '{0}' and FechaContab = '{1:yyyy-MM-dd}'  and NoDocumento <> '' and CAST(ImporteMonedaDocto  AS float) <> 0", libmayor, fecha));

            // The placeholder is inserted only when no real record matched. Its column types come
            // from the SELECT INTO above, so each placeholder value must convert to them.
            building_table_init.AppendLine("IF NOT EXISTS (SELECT 1 FROM #fechainicial)");
            building_table_init.AppendLine("BEGIN");
            building_table_init.AppendLine("    INSERT INTO #fechainicial (");
            building_table_init.AppendLine("    LibrMay,     ");
            building_table_init.AppendLine("    Asign,       ");
            building_table_init.AppendLine("    TxtCabDoc,   ");
            building_table_init.AppendLine("    Referencia,  ");
            building_table_init.AppendLine("    NoDoc,       ");
            building_table_init.AppendLine("    Clase,       ");
            building_table_init.AppendLine("    CT,          ");
            building_table_init.AppendLine("    ImporteEnMD, ");
            building_table_init.AppendLine("    TpCambio,    ");
            building_table_init.AppendLine("    Mon,         ");
            building_table_init.AppendLine("    DocComp,     ");
            building_table_init.AppendLine("    CtaCP,       ");
            building_table_init.AppendLine("    UsuarioFluc, ");
            building_table_init.AppendLine("    TCDic,       ");
            building_table_init.AppendLine("    FechaDoc,    ");
            building_table_init.AppendLine("    ImporteEnML, ");
            building_table_init.AppendLine("    ImporteMN,   ");
            building_table_init.AppendLine("    EfectoPorDev,");
            building_table_init.AppendLine("    FechaTC,     ");
            building_table_init.AppendLine("    TipoCambioTC)");
            // Fills LibrMay with the acreedor, ImporteEnMD with '0' and FechaDoc with fechafin, so
            // it meets the rate row in the join. FechaTC and TipoCambioTC come from the caller.
            // ImporteEnML, ImporteMN and EfectoPorDev are NULL, and the remaining columns are
            // empty.
            building_table_init.AppendLine(string.Format("    VALUES ('{0}', '', '', '', '', '', '', '0', '', '', '', '', '', '', '{1:yyyy-MM-dd}', NULL, NULL,null, '{2:yyyy-MM-dd}', '{3}');", libmayor, fechafin, fechainittc, tc));
            building_table_init.AppendLine("END;");
            #endregion

            building_table_init.AppendLine("SELECT F.LibrMay, F.Asign, F.TxtCabDoc,");
            building_table_init.AppendLine("F.Referencia, F.NoDoc, f.Clase, f.FechaDoc, f.CT, f.ImporteEnML, f.ImporteEnMD, f.TpCambio, f.Mon, f.DocComp, f.CtaCP, f.UsuarioFluc, ");
            building_table_init.AppendLine("f.TCDic, f.ImporteMN, f.EfectoPorDev, f.FechaTC,f.TipoCambioTC, dti.valor as TCSig, dti.fecha as FechaTCSig,");
            building_table_init.AppendLine("CAST(dti.valor-f.TipoCambioTC AS float) AS DevaluacionTC, 0 as SumaMD, 0 as TotalTC");
            building_table_init.AppendLine("FROM #fechainicial f");
            // Real records have FechaDoc equal to fecha, while the rate row carries fechafin. Real
            // records therefore appear only when fecha and fechafin are the same day, and the
            // placeholder always matches.
            building_table_init.AppendLine("INNER JOIN #datostcinit dti ON dti.FechaCuenta = F.FechaDoc;");
            building_table_init.AppendLine("DROP TABLE #datostcinit;");

            building_table_init.AppendLine("DROP TABLE #fechainicial;");

            return SqlHelper.ExecuteDatatable(building_table_init.ToString(), ConnectionString, 999);
        }

        /// <summary>
        /// Returns the TipoDeCambioCompensacion of the acreedor's earliest record in the year with
        /// a NULL or empty NoDocumento. The result is null when there is no such record, and an
        /// empty string when its value is NULL. libmayor is spliced into quotes unescaped, so
        /// callers pass the value GetDataTableSaldoInit has already escaped.
        /// </summary>
        private string existtdc(string libmayor, int año)
        {
            string consulta = @"SELECT top 1 TipoDeCambioCompensacion FROM  {0} WHERE ISNULL(NoDocumento, '') = '' and Acreedor = '{1}' and YEAR(FechaContab) = {2} ORDER BY FechaContab asc";

            var fecha = SqlHelper.ExecuteScalar(string.Format(consulta,HeaderTableName, libmayor, año), ConnectionString, 999);

            return fecha == null ? null : fecha.ToString();
        }

        /// <summary>
        /// Returns, as text, the day before the acreedor's earliest documented record in the year
        /// with a non-zero ImporteMonedaDocto. Without GROUP BY the MIN query always returns one
        /// row, so "no movements" arrives as DBNull and becomes an empty string. Only emptiness is
        /// tested by the caller.
        /// </summary>
        private string existmov(string libmayor, int anio)
        {
            StringBuilder building_table_end = new StringBuilder();
            building_table_end.AppendLine("SELECT top 1 DATEADD(DAY, -1, MIN(FechaContab)) AS fecha_modificada");
            building_table_end.AppendLine("FROM " + HeaderTableName);
            building_table_end.AppendLine(string.Format("WHERE NoDocumento <> '' and Acreedor = '{0}' and YEAR(FechaContab) = {1} and CAST(ImporteMonedaDocto  AS float) <> 0", libmayor, anio));

            var fecha  = SqlHelper.ExecuteScalar(building_table_end.ToString(), ConnectionString, 999);

            return fecha == null ? null : fecha.ToString();
        }

        /// <summary>
        /// Removes from the book table every row that matches a row of dt on seven key columns,
        /// within the caller's transaction. A null dt, or one with no columns, returns at once. A
        /// dt with columns but no rows copies nothing, so nothing is deleted.
        /// </summary>
        public void EliminarRegistrosExistentes(System.Data.DataTable dt, SqlTransaction transaction)
        {
            if (dt == null || dt.Columns.Count == 0)
            {
                return;
            }

            // SELECT TOP 0 INTO copies the table's column layout with no rows into #TmpDatos on
            // the transaction's connection, where the later commands can see it. The name must be
            // free on that connection. EliminarRegistrosExistentes2 leaves #TmpDatos in place, so
            // it must not run before this method on the same connection.
            using (var cmd = new SqlCommand("SELECT TOP 0 * INTO #TmpDatos FROM " + HeaderTableName, transaction.Connection, transaction))
            {
                cmd.ExecuteNonQuery();
            }

            using (var bulkCopy = new SqlBulkCopy(transaction.Connection, SqlBulkCopyOptions.Default, transaction))
            {
                foreach (DataColumn column in dt.Columns)
                {
                    // Columns are mapped by name, so each column of dt must exist in the book
                    // table. Table columns missing from dt stay NULL in #TmpDatos.
                    bulkCopy.ColumnMappings.Add(column.ColumnName, column.ColumnName);
                }
                bulkCopy.DestinationTableName = "#TmpDatos";
                bulkCopy.BulkCopyTimeout = 1000;
                bulkCopy.WriteToServer(dt);
            }

            // Borrar los registros que coincidan con los valores en las columnas clave
            using (var deleteCmd = new SqlCommand($@"DELETE D FROM {HeaderTableName} D 
            WHERE EXISTS ( 
                SELECT 1 FROM #TmpDatos T 
                WHERE 
                    D.Acreedor = T.Acreedor
                    AND ISNULL(D.Asignacion,'') = ISNULL(T.Asignacion,'')
                    AND ISNULL(D.NoDocumento,'') = ISNULL(T.NoDocumento,'')
                    AND ISNULL(D.DocComp,'') = ISNULL(T.DocComp,'')
                    AND ISNULL(D.FechaContab,'') = ISNULL(T.FechaContab,'')
                    AND ISNULL(D.Clase,'') = ISNULL(T.Clase,'')
                    AND ISNULL(D.ClvCT,'') = ISNULL(T.ClvCT,'')); DROP TABLE #TmpDatos;", transaction.Connection, transaction))
            {
                // Acreedor is compared directly, so a NULL Acreedor never matches. The other six
                // keys go through ISNULL(...,''), so NULL and empty count as equal. For example, a
                // stored NULL Asignacion matches an incoming empty one. The same batch drops
                // #TmpDatos after the delete.
                try
                {
                    deleteCmd.ExecuteNonQuery();
                }
                catch (Exception ex)
                {
                    // Writes the message to the console, then rethrows with throw;, which keeps
                    // the original exception and stack trace for the caller's transaction
                    // handling.
                    Console.WriteLine(ex.Message);
                    throw;
                }
            }
        }


        /// <summary>
        /// Deletes the book table rows that match a row of dt on every column of dt except NUM_DOC
        /// and USUARIO, within the caller's transaction. Two NULLs count as a match, but NULL and
        /// empty do not. dt is used without a null check. #TmpDatos is left on the connection when
        /// the method returns.
        /// </summary>
        public void EliminarRegistrosExistentes2(System.Data.DataTable dt, SqlTransaction transaction)
        {
            // Crear la tabla temporal
            using (var cmd = new SqlCommand("select top 0 * into #TmpDatos from " + HeaderTableName, transaction.Connection, transaction))
            {
                cmd.ExecuteNonQuery();
            }

            // Construir la cláusula de filtrado dinámicamente
            var whereClause = new System.Text.StringBuilder();
            using (var bulkCopy = new SqlBulkCopy(transaction.Connection, SqlBulkCopyOptions.Default, transaction))
            {
                foreach (System.Data.DataColumn column in dt.Columns)
                {
                    // NUM_DOC and USUARIO are still copied into #TmpDatos, but they add no join
                    // condition, so rows match whatever those two hold.
                    if (column.ColumnName == "NUM_DOC" || column.ColumnName == "USUARIO")
                    {
                        // Ignorar NUM_DOC y USUARIO en la comparación
                        bulkCopy.ColumnMappings.Add(new SqlBulkCopyColumnMapping(column.ColumnName, column.ColumnName));
                        continue;
                    }

                    if (whereClause.Length == 0)
                    {
                        // The first compared column opens the ON clause and each later one is
                        // joined with AND. For example, columns Acreedor, NUM_DOC and Clase give a
                        // clause that checks Acreedor and then Clase. If dt has no other columns
                        // than NUM_DOC and USUARIO, the clause stays empty and the DELETE has no
                        // ON, which SQL Server rejects.
                        whereClause.Append($"ON (D.{column.ColumnName} = T.{column.ColumnName} OR (D.{column.ColumnName} IS NULL AND T.{column.ColumnName} IS NULL))");
                        bulkCopy.ColumnMappings.Add(new SqlBulkCopyColumnMapping(column.ColumnName, column.ColumnName));
                    }
                    else
                    {
                        whereClause.Append($" AND (D.{column.ColumnName} = T.{column.ColumnName} OR (D.{column.ColumnName} IS NULL AND T.{column.ColumnName} IS NULL))");
                        bulkCopy.ColumnMappings.Add(new SqlBulkCopyColumnMapping(column.ColumnName, column.ColumnName));
                    }
                }

                bulkCopy.DestinationTableName = "#TmpDatos";
                bulkCopy.BulkCopyTimeout = 1000;
                // Sends every row of dt into the temporary table through the caller's transaction.
                // The copy timeout is 1000 seconds.
                bulkCopy.WriteToServer(dt);
            }

            System.Data.DataTable MesetasR = new System.Data.DataTable();
            using (SqlCommand selectCommand = new SqlCommand("SELECT * FROM #TmpDatos", transaction.Connection, transaction))
            {
                selectCommand.Transaction = transaction;
                using (SqlDataAdapter adapter = new SqlDataAdapter(selectCommand))
                {
                    adapter.Fill(MesetasR);
                }
            }

            // Borrar los registros que coincidan con los valores en las columnas encontradas
            using (var deleteCmd = new SqlCommand(
                $"DELETE D FROM {HeaderTableName} D " +
                $"INNER JOIN #TmpDatos T " +
                $"{whereClause.ToString()}"
                , transaction.Connection, transaction))
            {
                // With the inner join, a book row is deleted as soon as it equals any temporary
                // row on all compared columns. Several matching temporary rows still delete it
                // only once.
                deleteCmd.ExecuteNonQuery();
            }
        }

    }
}
