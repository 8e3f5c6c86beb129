using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using LORVAVEX.PROCNASA;
using LORVAVEX.PROCNASA.DataAccess;

namespace LORVAVEX.MINETRA.Satelites.AuditaNET.Core.DataLayer.SATWSProcess
{
    /// <summary>
    /// The CFDI metadata the SAT reports for the company, and how many of them each store holds:
    /// the SAT's daily counts (CFDIDiario), the metadata downloaded from its web service
    /// (dbMetadatos), the metadata imported (books gMetadatosSAT and, from the portal scraper,
    /// gPHPMetadatosSAT) and the CFDI whose XML was imported (gMaestraSAT). An empty connection
    /// string means the project's database.
    /// </summary>
    public class CLS_dbMetadatos_DAL
    {
        public static readonly string[] Meses = { "Enero", "Febrero", "Marzo", "Abril", "Mayo", "Junio", "Julio", "Agosto", "Septiembre", "Octubre", "Noviembre", "Diciembre" };

        public string ConnectionString { get; set; }

        public CLS_dbMetadatos_DAL(string connectionString)
        {
            ConnectionString = string.IsNullOrWhiteSpace(connectionString) ? GLOBAL.CONFIG.SystemConnectionString : connectionString;
        }

        /// <summary>
        /// One row per month of the period and kind (TIPO EMITIDOS or RECIBIDOS for the RFC) with
        /// each store's count: CANTIDAD_METADATOS, Cantidad_DetMetadatos, Cantidad_gMetadatosSAT,
        /// Cantidad_gPHPMetadatosSAT and CANTIDAD_SAT (the XML).
        /// </summary>
        public DataTable GetCuadresResult(DateTime fechaInicial, DateTime fechaFinal, string rfc)
        {
            var result = new DataTable("Cuadres");
            result.Columns.Add("Mes");
            result.Columns.Add("TIPO");
            string[] counts = { "CANTIDAD_METADATOS", "Cantidad_DetMetadatos", "Cantidad_gMetadatosSAT", "Cantidad_gPHPMetadatosSAT", "CANTIDAD_SAT" };
            foreach (string column in counts)
                result.Columns.Add(column, typeof(int));

            var sources = new[]
            {
                Count("SELECT YEAR(Fecha), MONTH(Fecha), UPPER(Tipo), SUM(Cantidad) FROM CFDIDiario WHERE RFC = @p2 AND Fecha BETWEEN @p0 AND @p1 GROUP BY YEAR(Fecha), MONTH(Fecha), UPPER(Tipo)", fechaInicial, fechaFinal, rfc),
                Count(Parties("dbMetadatos", "FechaEmision", "RfcEmisor", "RfcReceptor", ""), fechaInicial, fechaFinal, rfc),
                Count(Parties("gMetadatosSAT", "FechaEmision", "RfcEmisor", "RfcReceptor", " AND NUM_DOC > 0"), fechaInicial, fechaFinal, rfc),
                Count(Parties("gPHPMetadatosSAT", "FechaEmision", "RfcEmisor", "RfcReceptor", " AND NUM_DOC > 0"), fechaInicial, fechaFinal, rfc),
                Count(Parties("gMaestraSAT", "FechaFacturacionSAT", "RFCEmisorSAT", "RFCReceptorSAT", " AND NUM_DOC > 0"), fechaInicial, fechaFinal, rfc)
            };
            foreach (string tipo in new[] { "EMITIDOS", "RECIBIDOS" })
                for (var month = new DateTime(fechaInicial.Year, fechaInicial.Month, 1); month <= fechaFinal; month = month.AddMonths(1))
                {
                    DataRow row = result.NewRow();
                    row["Mes"] = Meses[month.Month - 1];
                    row["TIPO"] = tipo;
                    for (int i = 0; i < counts.Length; i++)
                        row[counts[i]] = sources[i].TryGetValue(month.ToString("yyyyMM") + tipo, out int count) ? count : 0;
                    result.Rows.Add(row);
                }
            return result;
        }

        /// <summary>Replaces the period's downloaded metadata (dbMetadatos) with the rows of the table.</summary>
        public void InsertBulk(DataTable metadatos, DateTime fechaInicial, DateTime fechaFinal)
        {
            using (var connection = new SqlConnection(ConnectionString))
            {
                connection.Open();
                using (SqlTransaction transaction = connection.BeginTransaction())
                {
                    using (var delete = new SqlCommand("DELETE FROM dbMetadatos WHERE FechaEmision BETWEEN @p0 AND @p1", connection, transaction))
                    {
                        delete.Parameters.AddWithValue("@p0", fechaInicial);
                        delete.Parameters.AddWithValue("@p1", fechaFinal);
                        delete.ExecuteNonQuery();
                    }
                    using (var bulk = new SqlBulkCopy(connection, SqlBulkCopyOptions.Default, transaction) { DestinationTableName = "dbMetadatos" })
                    {
                        foreach (DataColumn column in metadatos.Columns)
                            bulk.ColumnMappings.Add(column.ColumnName, column.ColumnName);
                        bulk.WriteToServer(metadatos);
                    }
                    transaction.Commit();
                }
            }
        }

        private static string Parties(string table, string date, string issuer, string receiver, string live)
        {
            return string.Format("SELECT YEAR({1}), MONTH({1}), CASE WHEN {2} = @p2 THEN 'EMITIDOS' ELSE 'RECIBIDOS' END, COUNT(*) FROM {0} " +
                "WHERE ({2} = @p2 OR {3} = @p2) AND {1} BETWEEN @p0 AND @p1{4} GROUP BY YEAR({1}), MONTH({1}), CASE WHEN {2} = @p2 THEN 'EMITIDOS' ELSE 'RECIBIDOS' END",
                table, date, issuer, receiver, live);
        }

        /// <summary>The counts of the query (year, month, kind, count) keyed by yyyyMM and kind.</summary>
        private Dictionary<string, int> Count(string sql, params object[] values)
        {
            var counts = new Dictionary<string, int>();
            foreach (DataRow row in SqlHelper.Query(sql, ConnectionString, values).Rows)
                counts[string.Format(CultureInfo.InvariantCulture, "{0:0000}{1:00}{2}", Convert.ToInt32(row[0]), Convert.ToInt32(row[1]), row[2])] = row.IsNull(3) ? 0 : Convert.ToInt32(row[3]);
            return counts;
        }
    }
}
