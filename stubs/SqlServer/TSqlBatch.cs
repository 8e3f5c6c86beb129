// Stands in for Microsoft SQL Server: runs the T-SQL of a batch, of sp_executesql and of a stored
// procedure statement by statement, as SQL Server does: variables, IF, blocks, TRY/CATCH,
// transactions, EXEC, procedures kept in the data file; every other statement goes to SQLite in the
// text that SqliteRewriter writes for it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using Microsoft.SqlServer.TransactSql.ScriptDom;
using Mono.Data.Sqlite;

namespace SqlServerStandIn
{
    /// <summary>An error as SQL Server numbers it (2812, 8134, …), sent to the client with its number.</summary>
    internal class SqlError : Exception
    {
        public int Number { get; }

        public SqlError(int number, string message) : base(message)
        {
            Number = number;
        }
    }

    internal partial class TdsSession
    {
        private int tranCount, rowCount;
        private bool noCount;

        /// <summary>The variables of a batch, of sp_executesql's text or of a procedure, and where its statements report.</summary>
        private sealed class Frame
        {
            public readonly Dictionary<string, object> Values = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
            public readonly Dictionary<string, DataTypeReference> Types = new Dictionary<string, DataTypeReference>(StringComparer.OrdinalIgnoreCase);
            public readonly byte DoneToken;
            public string ErrorMessage;

            public Frame(byte doneToken)
            {
                DoneToken = doneToken;
            }

            public void Declare(string name, DataTypeReference type, object value)
            {
                Types[name] = type;
                Values[name] = Coerce(value, type);
            }
        }

        /// <summary>RETURN: ends the procedure or the batch with its status.</summary>
        private sealed class ReturnSignal : Exception
        {
            public readonly int Status;

            public ReturnSignal(int status)
            {
                Status = status;
            }
        }

        private static object Coerce(object value, DataTypeReference type)
        {
            return value == null || value is DBNull ? DBNull.Value : type == null ? value : SqlFunctions.ConvertTo(SqliteRewriter.TypeText(type), value, null);
        }

        private static TSqlScript Parse(string sql)
        {
            IList<ParseError> errors;
            var script = (TSqlScript)new TSql160Parser(true).Parse(new StringReader(sql), out errors);
            if (errors.Count > 0)
                throw new SqlError(102, errors[0].Message);
            return script;
        }

        /// <summary>A SQL batch; an error ends it and goes to the client.</summary>
        private void Run(string sql)
        {
            try
            {
                Run(sql, new Frame(Done));
                WriteDone(Done, 0, 0, 0);
            }
            catch (Exception e) when (!(e is IOException || e is SocketException))
            {
                Error(e);
                WriteDone(Done, DoneError, 0, 0);
            }
        }

        private void Run(string sql, Frame frame)
        {
            try
            {
                foreach (TSqlBatch batch in Parse(sql).Batches)
                    Execute(batch.Statements, frame);
            }
            catch (ReturnSignal) { }
        }

        /// <summary>Applies a script (its batches separated by GO), as SQL Server's tools do; an error ends it.</summary>
        public void RunScript(string sql)
        {
            Run(sql, new Frame(Done));
        }

        /// <summary>A pooled connection taken again: its transaction rolled back, its #temp tables dropped.</summary>
        private void Reset()
        {
            if (tranCount > 0)
                Rollback();
            transaction = 0;
            noCount = false;
            var temporary = new List<string>();
            using (var command = new SqliteCommand("SELECT name FROM sqlite_temp_master WHERE type = 'table'", db))
            using (SqliteDataReader reader = command.ExecuteReader())
                while (reader.Read())
                    temporary.Add(reader.GetString(0));
            foreach (string table in temporary)
                Exec("DROP TABLE " + SqliteRewriter.Quote(table));
        }

        /// <summary>A table name as SQLite takes it: a #temp table quoted.</summary>
        private static string TableName(string name)
        {
            return name.StartsWith("#") ? SqliteRewriter.Quote(name) : name;
        }

        private void Execute(IEnumerable<TSqlStatement> statements, Frame frame)
        {
            foreach (TSqlStatement statement in statements)
                Execute(statement, frame);
        }

        private void Execute(TSqlStatement statement, Frame frame)
        {
            switch (statement)
            {
                case DeclareVariableStatement declare:
                    foreach (DeclareVariableElement variable in declare.Declarations)
                        frame.Declare(variable.VariableName.Value, variable.DataType, variable.Value != null ? Evaluate(variable.Value, frame) : DBNull.Value);
                    break;
                case SetVariableStatement set:
                    string name = set.Variable.Name;
                    if (!frame.Values.ContainsKey(name))
                        throw new SqlError(137, string.Format("Must declare the scalar variable \"{0}\".", name));
                    frame.Values[name] = Coerce(Evaluate(set.Expression, frame), frame.Types[name]);
                    break;
                case IfStatement test:
                    if (IsTrue(test, frame))
                        Execute(test.ThenStatement, frame);
                    else if (test.ElseStatement != null)
                        Execute(test.ElseStatement, frame);
                    break;
                case BeginEndBlockStatement block:
                    Execute(block.StatementList.Statements, frame);
                    break;
                case TryCatchStatement tryCatch:
                    try
                    {
                        Execute(tryCatch.TryStatements.Statements, frame);
                    }
                    catch (Exception e) when (e is SqlError || e is SqliteException)
                    {
                        frame.ErrorMessage = Message(e);
                        Execute(tryCatch.CatchStatements.Statements, frame);
                    }
                    break;
                case BeginTransactionStatement _:
                    Begin();
                    break;
                case CommitTransactionStatement _:
                    Commit();
                    break;
                case RollbackTransactionStatement _:
                    Rollback();
                    break;
                case ExecuteStatement exec:
                    var procedure = (ExecutableProcedureReference)exec.ExecuteSpecification.ExecutableEntity;
                    int status = Call(procedure.ProcedureReference.ProcedureReference.Name.BaseIdentifier.Value,
                        procedure.Parameters.Select(p => new KeyValuePair<string, object>(p.Variable?.Name, Evaluate(p.ParameterValue, frame))).ToList());
                    w.Write((byte)0x79);
                    w.Write(status);
                    WriteDone(DoneProc, DoneMore, 0, 0);
                    break;
                case ProcedureStatementBody body:
                    SaveProcedure(body);
                    break;
                case DropProcedureStatement drop:
                    foreach (SchemaObjectName dropped in drop.Objects)
                        using (var command = new SqliteCommand("DELETE FROM sys_procedures WHERE Name = @name", db))
                        {
                            command.Parameters.AddWithValue("@name", dropped.BaseIdentifier.Value);
                            command.ExecuteNonQuery();
                        }
                    break;
                case PredicateSetStatement option:
                    if ((option.Options & SetOptions.NoCount) != 0)
                        noCount = option.IsOn;
                    break;
                case SetOnOffStatement _:
                case PrintStatement _:
                    break;
                case ReturnStatement exit:
                    throw new ReturnSignal(exit.Expression != null ? Convert.ToInt32(Evaluate(exit.Expression, frame)) : 0);
                case SelectStatement select when select.Into != null:
                    SelectInto(select, frame);
                    break;
                case SelectStatement select when ((select.QueryExpression as QuerySpecification)?.SelectElements.Any(e => e is SelectSetVariable) ?? false):
                    Assign((QuerySpecification)select.QueryExpression, frame);
                    break;
                case CreateTableStatement create:
                    CreateTable(create, frame);
                    break;
                case DropTableStatement drop:
                    var rewriter = Rewriter(drop, frame);
                    foreach (SchemaObjectName table in drop.Objects)
                        Exec("DROP TABLE " + (drop.IsIfExists ? "IF EXISTS " : string.Empty) + rewriter.Text(table));
                    break;
                case TruncateTableStatement truncate:
                    Exec("DELETE FROM " + Rewriter(truncate, frame).Text(truncate.TableName));
                    break;
                case AlterTableAddTableElementStatement alter:
                    var columns = Rewriter(alter, frame);
                    foreach (ColumnDefinition column in alter.Definition.ColumnDefinitions)
                        Exec("ALTER TABLE " + columns.Text(alter.SchemaObjectName) + " ADD COLUMN " + columns.Text(column));
                    break;
                default:
                    SqliteRewriter sqlite = Rewriter(statement, frame);
                    Query(sqlite.Text(statement), sqlite, frame, statement is InsertStatement || statement is UpdateStatement || statement is DeleteStatement);
                    break;
            }
        }

        private SqliteRewriter Rewriter(TSqlFragment fragment, Frame frame)
        {
            return new SqliteRewriter(fragment, name =>
                name == "@@ROWCOUNT" ? rowCount : name == "@@TRANCOUNT" ? tranCount : name == "ERROR_MESSAGE" ? frame.ErrorMessage : (object)null);
        }

        private SqliteCommand Command(string sql, SqliteRewriter rewriter, Frame frame)
        {
            var command = new SqliteCommand(sql, db);
            foreach (string variable in rewriter.Variables)
            {
                object value;
                if (!frame.Values.TryGetValue(variable, out value))
                    throw new SqlError(137, string.Format("Must declare the scalar variable \"{0}\".", variable));
                command.Parameters.AddWithValue(variable, value);
            }
            return command;
        }

        private object Evaluate(ScalarExpression expression, Frame frame)
        {
            SqliteRewriter rewriter = Rewriter(expression, frame);
            using (SqliteCommand command = Command("SELECT " + rewriter.Text(expression), rewriter, frame))
                return ToSqlite(command.ExecuteScalar() ?? DBNull.Value);
        }

        /// <summary>IF's condition, read from the token after IF (an EXISTS predicate begins after its keyword).</summary>
        private bool IsTrue(IfStatement test, Frame frame)
        {
            SqliteRewriter rewriter = Rewriter(test.Predicate, frame);
            using (SqliteCommand command = Command("SELECT CASE WHEN " + rewriter.Raw(test.FirstTokenIndex + 1, test.Predicate.LastTokenIndex) + " THEN 1 ELSE 0 END", rewriter, frame))
                return Convert.ToInt64(command.ExecuteScalar()) == 1;
        }

        /// <summary>A statement run on SQLite: its rows as a result set, or its row count (INSERT, UPDATE, DELETE).</summary>
        private void Query(string sql, SqliteRewriter rewriter, Frame frame, bool changesRows)
        {
            ushort count = noCount ? (ushort)0 : DoneCount;
            using (SqliteCommand command = Command(sql, rewriter, frame))
            using (SqliteDataReader reader = command.ExecuteReader())
            {
                if (reader.FieldCount > 0)
                {
                    List<object[]> rows = Rows(reader);
                    WriteResult(Columns(sql, reader, rows), rows);
                    WriteDone(frame.DoneToken, (ushort)(DoneMore | count), SelectCommand, rowCount = rows.Count);
                }
                else if (changesRows)
                    WriteDone(frame.DoneToken, (ushort)(DoneMore | count), 0, rowCount = reader.RecordsAffected);
            }
        }

        private static List<object[]> Rows(SqliteDataReader reader)
        {
            var rows = new List<object[]>();
            while (reader.Read())
            {
                var row = new object[reader.FieldCount];
                reader.GetValues(row);
                rows.Add(row);
            }
            return rows;
        }

        /// <summary>SELECT @v = expr, …: the variables take the values of the last row.</summary>
        private void Assign(QuerySpecification query, Frame frame)
        {
            SqliteRewriter rewriter = Rewriter(query, frame);
            var elements = query.SelectElements.Cast<SelectSetVariable>().ToList();
            string sql = "SELECT " + string.Join(", ", elements.Select(e => rewriter.Text(e.Expression))) + " "
                + rewriter.Raw(elements.Last().LastTokenIndex + 1, query.LastTokenIndex) + (query.TopRowFilter != null ? " LIMIT " + rewriter.Text(query.TopRowFilter.Expression) : string.Empty);
            using (SqliteCommand command = Command(sql, rewriter, frame))
            using (SqliteDataReader reader = command.ExecuteReader())
            {
                List<object[]> rows = Rows(reader);
                foreach (object[] row in rows)
                    for (int i = 0; i < elements.Count; i++)
                        frame.Values[elements[i].Variable.Name] = Coerce(ToSqlite(row[i]), frame.Types[elements[i].Variable.Name]);
                rowCount = rows.Count;
            }
        }

        /// <summary>SELECT … INTO: a new table (a #temp one per connection) with the columns and types of the result, and its rows.</summary>
        private void SelectInto(SelectStatement select, Frame frame)
        {
            SqliteRewriter rewriter = Rewriter(select, frame);
            string table = rewriter.Text(select.Into);
            rewriter.Skip(select.Into);
            string sql = rewriter.Text(select.QueryExpression);
            List<object[]> rows;
            List<string> names, types;
            using (SqliteCommand command = Command(sql, rewriter, frame))
            using (SqliteDataReader reader = command.ExecuteReader())
            {
                rows = Rows(reader);
                names = Enumerable.Range(0, reader.FieldCount).Select(reader.GetName).ToList();
                types = Enumerable.Range(0, reader.FieldCount).Select(i => Declared(sql, names[i], reader.GetDataTypeName(i))).ToList();
            }
            // An expression's column gets no type: SQLite keeps each value as it comes, and a result reads its type from them.
            Exec("CREATE " + (select.Into.BaseIdentifier.Value.StartsWith("#") ? "TEMP " : string.Empty) + "TABLE " + table + " ("
                + string.Join(", ", names.Select((n, i) => (SqliteRewriter.Quote(n) + " " + types[i]).Trim())) + ")");
            using (var insert = new SqliteCommand("INSERT INTO " + table + " VALUES (" + string.Join(", ", names.Select((n, i) => "@p" + i)) + ")", db))
                foreach (object[] row in rows)
                {
                    insert.Parameters.Clear();
                    for (int i = 0; i < row.Length; i++)
                        insert.Parameters.AddWithValue("@p" + i, ToSqlite(row[i]));
                    insert.ExecuteNonQuery();
                }
            WriteDone(frame.DoneToken, (ushort)(DoneMore | (noCount ? 0 : DoneCount)), 0, rowCount = rows.Count);
        }

        /// <summary>CREATE TABLE; an IDENTITY column gets the next number of each row inserted without one.</summary>
        private void CreateTable(CreateTableStatement create, Frame frame)
        {
            SqliteRewriter rewriter = Rewriter(create, frame);
            Exec(rewriter.Text(create));
            string table = rewriter.Text(create.SchemaObjectName);
            foreach (ColumnDefinition column in create.Definition.ColumnDefinitions.Where(c => c.IdentityOptions != null))
            {
                string name = rewriter.Text(column.ColumnIdentifier);
                object seed = column.IdentityOptions.IdentitySeed != null ? Evaluate(column.IdentityOptions.IdentitySeed, frame) : 1L;
                object step = column.IdentityOptions.IdentityIncrement != null ? Evaluate(column.IdentityOptions.IdentityIncrement, frame) : 1L;
                Exec(string.Format("CREATE {0}TRIGGER {1} AFTER INSERT ON {2} FOR EACH ROW WHEN NEW.{3} IS NULL BEGIN UPDATE {2} SET {3} = "
                        + "(SELECT IFNULL(MAX({3}), {4} - {5}) + {5} FROM {2}) WHERE rowid = NEW.rowid; END",
                    table.StartsWith("[#") ? "TEMP " : string.Empty, SqliteRewriter.Quote(create.SchemaObjectName.BaseIdentifier.Value + "_" + column.ColumnIdentifier.Value + "_identity"),
                    table, name, seed, step));
            }
        }

        // ---- procedures ----

        /// <summary>CREATE / ALTER PROCEDURE: its text kept in the data file (table sys_procedures).</summary>
        private void SaveProcedure(ProcedureStatementBody body)
        {
            string name = body.ProcedureReference.Name.BaseIdentifier.Value;
            bool exists = Definition(name) != null;
            if (body is CreateProcedureStatement && exists)
                throw new SqlError(2714, string.Format("There is already an object named '{0}' in the database.", name));
            if (body is AlterProcedureStatement && !exists)
                throw new SqlError(208, string.Format("Invalid object name '{0}'.", name));
            string text = string.Concat(Enumerable.Range(body.FirstTokenIndex, body.LastTokenIndex - body.FirstTokenIndex + 1).Select(i => body.ScriptTokenStream[i].Text));
            using (var command = new SqliteCommand("INSERT OR REPLACE INTO sys_procedures (Name, Definition) VALUES (@name, @text)", db))
            {
                command.Parameters.AddWithValue("@name", name);
                command.Parameters.AddWithValue("@text", text);
                command.ExecuteNonQuery();
            }
        }

        private string Definition(string name)
        {
            using (var command = new SqliteCommand("SELECT Definition FROM sys_procedures WHERE Name = @name", db))
            {
                command.Parameters.AddWithValue("@name", name);
                return command.ExecuteScalar() as string;
            }
        }

        /// <summary>
        /// Runs sp_executesql or a stored procedure with its arguments (named, or by position when the
        /// name is null); its statements report as DONEINPROC. Returns the procedure's status.
        /// </summary>
        private int Call(string name, IList<KeyValuePair<string, object>> arguments)
        {
            var frame = new Frame(DoneInProc);
            if (name.Equals("sp_executesql", StringComparison.OrdinalIgnoreCase))
            {
                var declared = new List<DeclareVariableElement>();
                if (arguments.Count > 1 && arguments[1].Value is string && ((string)arguments[1].Value).Trim().Length > 0)
                    declared.AddRange(((DeclareVariableStatement)Parse("DECLARE " + arguments[1].Value).Batches[0].Statements[0]).Declarations);
                for (int i = 2; i < arguments.Count; i++)
                {
                    DeclareVariableElement variable = arguments[i].Key == null ? declared[i - 2]
                        : declared.FirstOrDefault(d => d.VariableName.Value.Equals(arguments[i].Key, StringComparison.OrdinalIgnoreCase));
                    frame.Declare(variable?.VariableName.Value ?? arguments[i].Key, variable?.DataType, arguments[i].Value);
                }
                Run(Convert.ToString(arguments[0].Value), frame);
                return 0;
            }

            string definition = Definition(name);
            if (definition == null)
                throw new SqlError(2812, string.Format("Could not find stored procedure '{0}'.", name));
            var procedure = (ProcedureStatementBodyBase)Parse(definition).Batches[0].Statements[0];
            for (int i = 0; i < procedure.Parameters.Count; i++)
            {
                ProcedureParameter parameter = procedure.Parameters[i];
                int at = arguments.ToList().FindIndex(a => parameter.VariableName.Value.Equals(a.Key, StringComparison.OrdinalIgnoreCase));
                if (at < 0 && i < arguments.Count && arguments[i].Key == null)
                    at = i;
                if (at < 0 && parameter.Value == null)
                    throw new SqlError(201, string.Format("Procedure or function '{0}' expects parameter '{1}', which was not supplied.", name, parameter.VariableName.Value));
                frame.Declare(parameter.VariableName.Value, parameter.DataType, at >= 0 ? arguments[at].Value : Evaluate(parameter.Value, frame));
            }
            bool wasNoCount = noCount;
            try
            {
                Execute(procedure.StatementList.Statements, frame);
                return 0;
            }
            catch (ReturnSignal exit)
            {
                return exit.Status;
            }
            finally
            {
                noCount = wasNoCount;
            }
        }

        // ---- transactions: BEGIN/COMMIT/ROLLBACK TRANSACTION and SqlTransaction alike ----

        private void Begin()
        {
            if (tranCount++ == 0)
                Exec("BEGIN");
        }

        private void Commit()
        {
            if (tranCount == 0)
                throw new SqlError(3902, "The COMMIT TRANSACTION request has no corresponding BEGIN TRANSACTION.");
            if (--tranCount == 0)
                Exec("COMMIT");
        }

        private void Rollback()
        {
            if (tranCount == 0)
                throw new SqlError(3903, "The ROLLBACK TRANSACTION request has no corresponding BEGIN TRANSACTION.");
            tranCount = 0;
            Exec("ROLLBACK");
        }
    }
}
