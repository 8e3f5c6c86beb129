using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using JaldeTec.Classes;
using JaldeTec.DataLayer.FluctacionCambiaria;
using LORVAVEX.MINETRA.CoreFoundation.Common.DataLayer;
using Functions = LORVAVEX.MINETRA.CoreFoundation.Common.DataLayer.Functions;
using LORVAVEX.MINETRA.CoreFoundation.eBOOK.BusinessLayer;
using LORVAVEX.MINETRA.CoreFoundation.eBOOK.DataLayer;
using LORVAVEX.MINETRA.CoreFoundation.eBook.BusinessLayer;
using LORVAVEX.MINETRA.CoreFoundation.eBook.EntityObjects;
using LORVAVEX.PROCNASA;
using LORVAVEX.PROCNASA.BusinessLayer;
using LORVAVEX.PROCNASA.DataAccess;
using SqlServerStandIn;
using Xunit;

namespace Tests.SqlServer
{
    /// <summary>The first commit's data code run through the SQL Server stand-in, started here on a free port.</summary>
    public sealed class SqlServerStandInTests : IDisposable
    {
        private readonly StandIn standIn = new StandIn();
        private StartFolder start => standIn.Start;
        private string connectionString => standIn.ConnectionString;

        public void Dispose()
        {
            standIn.Dispose();
        }

        [Fact]
        public void KnownUserSignsInAndReachesTheOptionUnknownUserIsRefused()
        {
            var known = (CLS_ServerZeroClient.Response)new CLS_Execute().ExecuteOption(null, "usr pwd CHK", start.Path);
            var unknown = (CLS_ServerZeroClient.Response)new CLS_Execute().ExecuteOption(null, "usr otra CHK", start.Path);

            Assert.Equal("Proceso no implementado. (En desarrollo...)", known.Description);
            Assert.Equal("Usuario", GLOBAL.gUsuario.Nombre);
            Assert.False(unknown.OK);
            Assert.Equal("El usuario especificado no existe, favor de verificar los datos.", unknown.Description);
        }

        [Fact]
        public void BookIsCreatedAndItsRecordsGetFoliosAndTypedValues()
        {
            var template = new CLS_Template("Facturas");
            template.Fields.Add(new CLS_Template_Fields { FieldName = "Folio", FieldType = "CLAVE", SectionType = 'E' });
            template.Fields.Add(new CLS_Template_Fields { FieldName = "Importe", FieldType = "NUMERO", SectionType = 'E' });
            template.Fields.Add(new CLS_Template_Fields { FieldName = "Fecha", FieldType = "FECHA", SectionType = 'E' });
            int id = new CLS_Book { ConnectionString = connectionString }.CreateBook(new CLS_BookStructure("Pruebas", new CLS_BookInfo { Name = "Facturas" }, "Facturas de prueba", template));

            string header = new CLS_MAESTRA { ConnectionString = connectionString }.GetHeaderTableName("Facturas");
            var values = new List<CLS_FieldValues>
            {
                new CLS_FieldValues("Folio", "A-1"),
                new CLS_FieldValues("Importe", "1234.5", ModEnums.FieldType.e_decimal),
                new CLS_FieldValues("Fecha", "2024-03-05 10:30:00", ModEnums.FieldType.e_datetime)
            };
            int first = Functions.InsertinBook("Facturas", values, null, connectionString);
            int second = Functions.InsertinBook("Facturas", values, null, connectionString);
            DataTable rows = SqlHelper.ExecuteDatatable("SELECT NUM_DOC, CVE_BLOQ, Folio, Importe, Fecha FROM Facturas ORDER BY NUM_DOC", connectionString);

            Assert.Equal(2, id);
            Assert.Equal("Facturas", header);
            Assert.Equal(new[] { 1, 2 }, new[] { first, second });
            Assert.Equal(3, new CLS_Book { ConnectionString = connectionString }.GetBook("Facturas").ActualFolio);
            Assert.Equal(2, rows.Rows.Count);
            Assert.Equal(id, rows.Rows[0]["CVE_BLOQ"]);
            Assert.Equal("A-1", rows.Rows[0]["Folio"]);
            Assert.Equal(1234.5m, rows.Rows[0]["Importe"]);
            Assert.Equal(new DateTime(2024, 3, 5, 10, 30, 0), rows.Rows[0]["Fecha"]);
        }

        [Fact]
        public void BulkCopyInATransactionKeepsTheCommittedRowsNumberedAfterTheBooksRecord()
        {
            var template = new CLS_Template("FluctuacionCambiariaProveedores");
            template.Fields.Add(new CLS_Template_Fields { FieldName = "Acreedor", FieldType = "CLAVE", SectionType = 'E' });
            template.Fields.Add(new CLS_Template_Fields { FieldName = "ImporteEnMD", FieldType = "NUMERO", SectionType = 'E' });
            template.Fields.Add(new CLS_Template_Fields { FieldName = "FechaDoc", FieldType = "FECHA", SectionType = 'E' });
            new CLS_Book { ConnectionString = connectionString }.CreateBook(new CLS_BookStructure("Pruebas", new CLS_BookInfo { Name = "FluctuacionCambiariaProveedores" }, "Partidas de prueba", template));
            Functions.InsertinBook("FluctuacionCambiariaProveedores", new List<CLS_FieldValues> { new CLS_FieldValues("Acreedor", "Proveedor 1") }, null, connectionString);
            GLOBAL.CONFIG = new CLS_Config99("Lorvavex", start.Path) { SystemConnectionString = connectionString };
            var dal = new CLS_FluctuacionProveedores_DAL();
            var columns = new List<string> { "NUM_DOC", "Acreedor", "ImporteEnMD", "FechaDoc" };
            Func<int, DataTable> rows = folio =>
            {
                var table = new DataTable();
                table.Columns.Add("NUM_DOC", typeof(int));
                table.Columns.Add("Acreedor");
                table.Columns.Add("ImporteEnMD", typeof(decimal));
                table.Columns.Add("FechaDoc", typeof(DateTime));
                table.Rows.Add(folio, "Proveedor " + folio, 10.25m * folio, new DateTime(2024, 1, folio));
                return table;
            };

            using (var connection = new SqlConnection(connectionString))
            {
                connection.Open();
                using (SqlTransaction transaction = connection.BeginTransaction())
                {
                    // Numbered as xGRC350010's imports number theirs: from FOL_ACT, which is left at the next one.
                    int folio = dal.GetRecordNumber(transaction);
                    dal.BulkIns(rows(folio), columns, transaction);
                    dal.BulkIns(rows(folio + 1), columns, transaction);
                    dal.UpdateCurrentRecordNumber(folio + 2, transaction);
                    transaction.Commit();
                }
                using (SqlTransaction transaction = connection.BeginTransaction())
                {
                    dal.BulkIns(rows(dal.GetRecordNumber(transaction)), columns, transaction);
                    transaction.Rollback();
                }
            }
            DataTable kept = dal.GetFluctuacionProveedores();

            Assert.Equal(new[] { 1, 2, 3 }, kept.AsEnumerable().Select(r => Convert.ToInt32(r["NUM_DOC"])));
            Assert.Equal(4, new CLS_Book { ConnectionString = connectionString }.GetBook("FluctuacionCambiariaProveedores").ActualFolio);
            Assert.Equal("Proveedor 2", kept.Rows[1]["Acreedor"]);
            Assert.Equal(20.5m, kept.Rows[1]["ImporteEnMD"]);
            Assert.Equal(new DateTime(2024, 1, 2), kept.Rows[1]["FechaDoc"]);
        }

        private string[] Rows(string sql)
        {
            return SqlHelper.ExecuteDatatable(sql, connectionString).AsEnumerable().Select(r => string.Join("|", r.ItemArray)).ToArray();
        }

        [Fact]
        public void ConditionsVariablesAndTryCatchRunStatementByStatement()
        {
            standIn.Execute("CREATE TABLE Bitacora (Id INT IDENTITY(1,1) PRIMARY KEY, Texto NVARCHAR(MAX))");
            object exists = SqlHelper.ExecuteScalar("IF EXISTS (SELECT * FROM sysobjects WHERE name = 'Bitacora') BEGIN SELECT 1 END ELSE BEGIN SELECT 0 END", connectionString);
            string[] rows = Rows(@"DECLARE @Nombre NVARCHAR(30)
                SET @Nombre = CONVERT(VARCHAR, CAST('2024-03-05' AS DATETIME), 112) + N'-' + CAST(DATEPART(MONTH, '2024-03-05') AS VARCHAR)
                BEGIN TRY
                    BEGIN TRANSACTION
                    INSERT INTO Bitacora (Texto) VALUES (@Nombre)
                    INSERT INTO Bitacora (Texto) VALUES (CAST(1 / 0 AS VARCHAR))
                    COMMIT TRANSACTION
                END TRY
                BEGIN CATCH
                    IF @@TRANCOUNT > 0 ROLLBACK
                    INSERT INTO Bitacora (Texto) VALUES (@Nombre + ': ' + ERROR_MESSAGE())
                END CATCH
                SELECT Texto FROM Bitacora");

            Assert.Equal(1, Convert.ToInt32(exists));
            Assert.Equal(new[] { "20240305-3: Divide by zero error encountered." }, rows);
        }

        [Fact]
        public void ImportedRowsReplaceTheStoredOnesThroughATemporaryTable()
        {
            using (var drata = new StandIn("drata.sql"))
            {
                drata.ReadSettings();
                drata.Execute("INSERT INTO FluctuacionCambiariaClientes (NUM_DOC, Deudor, Asignacion, NoDocumento, FechaContab, Clase, ClvCT) " +
                    "VALUES (1, '100200', 'F-1', '5100', '2023-03-15', 'RV', '1'), (2, '100200', 'F-2', '5101', '2023-03-16', 'RV', '1')");
                var incoming = new DataTable();
                foreach (string column in new[] { "Deudor", "Asignacion", "NoDocumento", "Clase", "ClvCT" })
                    incoming.Columns.Add(column);
                incoming.Columns.Add("FechaContab", typeof(DateTime));
                incoming.Rows.Add("100200", "f-1 ", "5100", "RV", "1", new DateTime(2023, 3, 15));

                using (var connection = new SqlConnection(drata.ConnectionString))
                {
                    connection.Open();
                    using (SqlTransaction transaction = connection.BeginTransaction())
                    {
                        new CLS_FluctuacionClientes_DAL().EliminarRegistrosExistentes(incoming, transaction);
                        transaction.Commit();
                    }
                }

                Assert.Equal(new[] { "2|F-2" }, SqlHelper.ExecuteDatatable("SELECT NUM_DOC, Asignacion FROM FluctuacionCambiariaClientes", drata.ConnectionString)
                    .AsEnumerable().Select(r => string.Join("|", r.ItemArray)));
            }
        }

        [Fact]
        public void ProceduresOfAScriptRunByRpcAndByExecAndDynamicSqlTakesItsParameters()
        {
            string script = Path.Combine(Path.GetTempPath(), "procedimientos-" + Guid.NewGuid().ToString("N") + ".sql");
            File.WriteAllText(script, "CREATE PROCEDURE dbo.usp_Saludo @Nombre NVARCHAR(50), @Saludo NVARCHAR(20) = N'Hola'\nAS\nBEGIN\n    SET NOCOUNT ON;\n    SELECT @Saludo + ', ' + @Nombre AS Texto\nEND\nGO\n");
            using (var withScript = new StandIn(script))
            {
                DataTable rpc = SqlHelper.GetTableFromStoredProcedure("usp_Saludo", new System.Collections.Hashtable { { "@Nombre", "Ana" } }, withScript.ConnectionString);
                object exec = SqlHelper.ExecuteScalar("EXEC [DBO].[usp_Saludo] 'Luis', 'Buenos días'", withScript.ConnectionString);
                object dynamic = SqlHelper.ExecuteScalar("DECLARE @sql NVARCHAR(MAX) = N'SELECT @a * 2 + @b'\nEXEC sp_executesql @sql, N'@a INT, @b INT', @a = 20, @b = 2", withScript.ConnectionString);
                var missing = Assert.Throws<SqlException>(() => SqlHelper.GetTableFromStoredProcedure("usp_RPT_PAGOS_ERP", null, withScript.ConnectionString));

                Assert.Equal("Hola, Ana", rpc.Rows[0]["Texto"]);
                Assert.Equal("Buenos días, Luis", exec);
                Assert.Equal(42, Convert.ToInt32(dynamic));
                Assert.Equal(2812, missing.Number);
                Assert.Equal("Could not find stored procedure 'usp_RPT_PAGOS_ERP'.", missing.Errors[0].Message);
            }
            File.Delete(script);
        }

        [Fact]
        public void DatesTextAndDivisionCompareAndFailAsInSqlServer()
        {
            standIn.Execute("CREATE TABLE Tipos (Fecha DATE, Valor DECIMAL(10, 4))");
            standIn.Execute("INSERT INTO Tipos VALUES (@p0, 17.1), (@p1, 17.2)", new DateTime(2024, 1, 5), new DateTime(2024, 1, 6));
            standIn.Execute("DELETE FROM Tipos WHERE Fecha in ('2024-01-05');");
            var known = (CLS_ServerZeroClient.Response)new CLS_Execute().ExecuteOption(null, "USR pwd CHK", start.Path);
            var division = Assert.Throws<SqlException>(() => SqlHelper.ExecuteScalar("SELECT Valor / 0 FROM Tipos", connectionString));

            Assert.Equal(new[] { "17.2000" }, Rows("SELECT Valor FROM Tipos WHERE Fecha = '2024/1/6'"));
            Assert.Equal(new DateTime(1900, 1, 1), SqlHelper.ExecuteScalar("SELECT CAST('' AS DATETIME)", connectionString));
            Assert.Equal("Proceso no implementado. (En desarrollo...)", known.Description);
            Assert.Equal(new[] { "usr" }, Rows("SELECT Login FROM Usuarios WHERE Login = 'USR  '"));
            Assert.Equal(8134, division.Number);
        }
    }
}
