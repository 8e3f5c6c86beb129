// Stands in for Microsoft SQL Server: one client connection of System.Data.SqlClient (TDS 7.4),
// served on its own SQLite connection; the T-SQL itself runs in TSqlBatch.cs.
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace SqlServerStandIn
{
    /// <summary>
    /// Serves what the client sends: pre-login (no encryption), login, SQL batches, RPC calls
    /// (sp_executesql, stored procedures), transaction manager requests and the bulk load of SqlBulkCopy. Every
    /// failure goes back as a SQL error, which the client raises as SqlException.
    /// </summary>
    internal partial class TdsSession
    {
        private const byte Done = 0xFD, DoneProc = 0xFE, DoneInProc = 0xFF;
        private const ushort DoneMore = 0x01, DoneError = 0x02, DoneCount = 0x10;
        private const ushort SelectCommand = 0xC1;
        private static readonly Regex BulkInsert = new Regex(@"^\s*insert\s+bulk\s+(.+?)\s*\(", RegexOptions.IgnoreCase | RegexOptions.Singleline);
        private static readonly Regex BulkMetadata = new Regex(@"^select @@trancount; SET FMTONLY ON select \* from (.+) SET FMTONLY OFF exec \S*\.\.sp_tablecollations_\d+ N'.*'$", RegexOptions.Singleline);

        private readonly TdsServer server;
        private readonly TcpClient client;
        private readonly Stream stream;
        private readonly MemoryStream output = new MemoryStream();
        private readonly BinaryWriter w;
        private SqliteConnection db;
        private int packetSize = 4096;
        private long transaction, lastTransaction;
        private string bulkTable;

        public TdsSession(TdsServer server, TcpClient client)
        {
            this.server = server;
            this.client = client;
            stream = client.GetStream();
            w = new BinaryWriter(output, Encoding.Unicode);
        }

        /// <summary>A session without a client, for the scripts that the server applies to a new data file.</summary>
        public TdsSession(TdsServer server, SqliteConnection db)
        {
            this.server = server;
            this.db = db;
            w = new BinaryWriter(output, Encoding.Unicode);
        }

        public void Close()
        {
            client.Close();
        }

        public void Run()
        {
            try
            {
                byte type, status;
                byte[] message;
                while ((message = Receive(out type, out status)) != null)
                {
                    var r = new BinaryReader(new MemoryStream(message), Encoding.Unicode);
                    try
                    {
                        if ((status & 0x08) != 0)
                            Reset();        // a pooled connection taken again
                        switch (type)
                        {
                            case 0x12: PreLogin(); break;
                            case 0x10:
                                if (!Login(message))
                                {
                                    Send();
                                    return;
                                }
                                break;
                            case 0x01: SkipHeaders(r); Batch(Encoding.Unicode.GetString(r.ReadBytes(message.Length))); break;
                            case 0x03: SkipHeaders(r); Rpc(r); break;
                            case 0x0E: SkipHeaders(r); TransactionRequest(r); break;
                            case 0x07: BulkLoad(r); break;
                            case 0x06: WriteDone(Done, 0x20, 0, 0); break;     // attention (SqlBulkCopy ends with one): acknowledged
                            default: throw new NotSupportedException(string.Format("Tipo de paquete TDS 0x{0:X2} no soportado.", type));
                        }
                    }
                    catch (Exception e) when (!(e is IOException || e is SocketException || e is ObjectDisposedException))
                    {
                        output.SetLength(0);
                        Error(e);
                        WriteDone(Done, DoneError, 0, 0);
                    }
                    Send();
                }
            }
            catch (IOException) { }
            catch (ObjectDisposedException) { }
            catch (SocketException) { }
            finally
            {
                db?.Dispose();
                client.Close();
                server.Remove(this);
            }
        }

        // ---- packets ----

        private byte[] Receive(out byte type, out byte status)
        {
            var message = new MemoryStream();
            var header = new byte[8];
            type = status = 0;
            do
            {
                if (!ReadFully(header))
                    return null;
                type = header[0];
                status = (byte)(status | header[1]);
                var body = new byte[(header[2] << 8 | header[3]) - 8];
                if (!ReadFully(body))
                    return null;
                message.Write(body, 0, body.Length);
            } while ((header[1] & 0x01) == 0);
            return message.ToArray();
        }

        private bool ReadFully(byte[] buffer)
        {
            for (int read = 0, n; read < buffer.Length; read += n)
                if ((n = stream.Read(buffer, read, buffer.Length - read)) == 0)
                    return false;
            return true;
        }

        /// <summary>Sends what the tokens wrote as tabular-result packets of the agreed size.</summary>
        private void Send()
        {
            byte[] data = output.ToArray();
            output.SetLength(0);
            int room = packetSize - 8;
            for (int offset = 0, id = 1; offset < data.Length; offset += room, id++)
            {
                int length = Math.Min(room, data.Length - offset);
                bool last = offset + length >= data.Length;
                stream.Write(new byte[] { 0x04, (byte)(last ? 1 : 0), (byte)((length + 8) >> 8), (byte)(length + 8), 0, 0x33, (byte)id, 0 }, 0, 8);
                stream.Write(data, offset, length);
            }
            stream.Flush();
        }

        private static void SkipHeaders(BinaryReader r)
        {
            r.BaseStream.Position = r.ReadInt32();
        }

        private static string ReadText(BinaryReader r, int chars)
        {
            return Encoding.Unicode.GetString(r.ReadBytes(chars * 2));
        }

        // ---- tokens ----

        private void WriteBVarChar(string text)
        {
            w.Write((byte)text.Length);
            w.Write(Encoding.Unicode.GetBytes(text));
        }

        private void WriteDone(byte token, ushort status, ushort command, long count)
        {
            w.Write(token);
            w.Write(status);
            w.Write(command);
            w.Write(count);
        }

        private void Error(int number, byte severity, string message)
        {
            byte[] text = Encoding.Unicode.GetBytes(message);
            w.Write((byte)0xAA);
            w.Write((ushort)(4 + 1 + 1 + 2 + text.Length + 1 + 1 + 4));
            w.Write(number);
            w.Write((byte)1);
            w.Write(severity);
            w.Write((ushort)message.Length);
            w.Write(text);
            w.Write((byte)0);   // server name
            w.Write((byte)0);   // procedure name
            w.Write(1);         // line
        }

        private void Error(Exception e)
        {
            Error(e is SqlError ? ((SqlError)e).Number : e is SqliteException ? (int)((SqliteException)e).ErrorCode : 50000, 16, Message(e));
        }

        private void EnvChange(byte type, byte[] newValue, byte[] oldValue)
        {
            w.Write((byte)0xE3);
            w.Write((ushort)(1 + 1 + newValue.Length + 1 + oldValue.Length));
            w.Write(type);
            w.Write((byte)newValue.Length);
            w.Write(newValue);
            w.Write((byte)oldValue.Length);
            w.Write(oldValue);
        }

        private void EnvChange(byte type, string newValue, string oldValue)
        {
            w.Write((byte)0xE3);
            w.Write((ushort)(1 + 1 + 2 * newValue.Length + 1 + 2 * oldValue.Length));
            w.Write(type);
            WriteBVarChar(newValue);
            WriteBVarChar(oldValue);
        }

        private void WriteResult(IList<TdsColumn> columns, IEnumerable<object[]> rows)
        {
            w.Write((byte)0x81);
            w.Write((ushort)columns.Count);
            foreach (TdsColumn column in columns)
            {
                w.Write(0);                 // user type
                w.Write((ushort)0x0009);    // nullable, updatable unknown
                column.WriteTypeInfo(w);
                WriteBVarChar(column.Name);
            }
            foreach (object[] row in rows)
            {
                w.Write((byte)0xD1);
                for (int i = 0; i < columns.Count; i++)
                    columns[i].WriteValue(w, row[i]);
            }
        }

        // ---- pre-login and login ----

        private void PreLogin()
        {
            // VERSION 14.0, ENCRYPTION not supported, INSTOPT ok, THREADID none, MARS off.
            byte[][] options = { new byte[] { 14, 0, 0, 0, 0, 0 }, new byte[] { 2 }, new byte[] { 0 }, new byte[0], new byte[] { 0 } };
            int offset = options.Length * 5 + 1;
            for (int i = 0; i < options.Length; i++)
            {
                w.Write(new byte[] { (byte)i, (byte)(offset >> 8), (byte)offset, 0, (byte)options[i].Length });
                offset += options[i].Length;
            }
            w.Write((byte)0xFF);
            foreach (byte[] option in options)
                w.Write(option);
        }

        private bool Login(byte[] m)
        {
            Func<int, string> field = at => Encoding.Unicode.GetString(m, BitConverter.ToUInt16(m, at), 2 * BitConverter.ToUInt16(m, at + 2));
            byte[] password = new byte[2 * BitConverter.ToUInt16(m, 46)];
            for (int i = 0; i < password.Length; i++)
            {
                int b = m[BitConverter.ToUInt16(m, 44) + i] ^ 0xA5;
                password[i] = (byte)((b >> 4) | ((b & 0x0F) << 4));
            }
            string user = field(40), database = field(68);
            if (user != server.User || Encoding.Unicode.GetString(password) != server.Password)
            {
                Error(18456, 14, string.Format("Login failed for user '{0}'.", user));
                WriteDone(Done, DoneError, 0, 0);
                return false;
            }

            db = server.OpenDatabase();
            int requested = BitConverter.ToInt32(m, 8);
            int size = requested >= 512 && requested <= 32767 ? requested : 4096;
            EnvChange(1, database.Length > 0 ? database : "master", "master");
            EnvChange(7, new byte[] { 0x09, 0x04, 0xD0, 0x00, 0x34 }, new byte[0]);
            EnvChange(4, size.ToString(CultureInfo.InvariantCulture), "4096");

            const string program = "SqlServerStandIn";
            w.Write((byte)0xAD);
            w.Write((ushort)(1 + 4 + 1 + 2 * program.Length + 4));
            w.Write((byte)1);
            w.Write(new byte[] { 0x74, 0x00, 0x00, 0x04 });  // TDS 7.4
            WriteBVarChar(program);
            w.Write(new byte[] { 14, 0, 0, 0 });
            WriteDone(Done, 0, 0, 0);
            packetSize = size;
            return true;
        }

        // ---- SQL batches and RPC ----

        private void Batch(string sql)
        {
            Match bulk = BulkInsert.Match(sql);
            if (bulk.Success)
            {
                bulkTable = TableName(bulk.Groups[1].Value);
                WriteDone(Done, 0, 0, 0);
                return;
            }
            Match metadata = BulkMetadata.Match(sql);
            if (metadata.Success)
                BulkCopyMetadata(TableName(metadata.Groups[1].Value));
            else
                Run(sql);
        }

        private void Rpc(BinaryReader r)
        {
            ushort length = r.ReadUInt16();
            string name = length == 0xFFFF ? ProcedureName(r.ReadUInt16()) : ReadText(r, length);
            r.ReadUInt16();     // option flags
            var values = new List<KeyValuePair<string, object>>();
            while (r.BaseStream.Position < r.BaseStream.Length)
            {
                byte nameLength = r.ReadByte();
                if (nameLength == 0xFF)
                    break;      // a further RPC of the same batch: none is sent here
                string parameter = ReadText(r, nameLength);
                r.ReadByte();   // status
                values.Add(new KeyValuePair<string, object>(parameter.Length > 0 ? parameter : null, ToSqlite(TdsColumn.ReadTypeInfo(r).ReadValue(r))));
            }

            int status = 0;
            bool ok = true;
            try
            {
                status = Call(name, values);
            }
            catch (Exception e) when (!(e is IOException || e is SocketException))
            {
                Error(e);
                WriteDone(DoneInProc, DoneError | DoneMore, 0, 0);
                ok = false;
            }
            w.Write((byte)0x79);    // return status
            w.Write(ok ? status : 1);
            WriteDone(DoneProc, ok ? (ushort)0 : DoneError, 0, 0);
        }

        /// <summary>A procedure called by number: 10 is sp_executesql.</summary>
        private static string ProcedureName(ushort id)
        {
            return id == 10 ? "sp_executesql" : id.ToString(CultureInfo.InvariantCulture);
        }

        private List<TdsColumn> Columns(string sql, SqliteDataReader reader, List<object[]> rows)
        {
            return Enumerable.Range(0, reader.FieldCount)
                .Select(i => TdsColumn.Of(reader.GetName(i), Declared(sql, reader.GetName(i), reader.GetDataTypeName(i)), rows.Select(row => row[i]).ToArray()))
                .ToList();
        }

        /// <summary>
        /// The declared type of a result column; an expression named after a column of a table the
        /// statement reads (ISNULL(Flag, 0) AS Flag) takes that column's declared type.
        /// </summary>
        private string Declared(string sql, string name, string declared)
        {
            if (!string.IsNullOrEmpty(declared))
                return declared;
            foreach (Match table in Regex.Matches(sql, @"\b(?:FROM|JOIN)\s+\[?([#\w]+)", RegexOptions.IgnoreCase))
                using (var command = new SqliteCommand("PRAGMA table_info('" + table.Groups[1].Value + "')", db))
                using (SqliteDataReader info = command.ExecuteReader())
                    while (info.Read())
                        if (string.Equals(info["name"].ToString(), name, StringComparison.OrdinalIgnoreCase))
                            return info["type"].ToString();
            return declared;
        }

        /// <summary>A parameter value as SQLite keeps it; dates as text 'yyyy-MM-dd HH:mm:ss.fff'.</summary>
        private static object ToSqlite(object value)
        {
            if (value is DateTime)
                return ((DateTime)value).ToString(SqlFunctions.DateFormat, CultureInfo.InvariantCulture);
            if (value is decimal)
                return (double)(decimal)value;
            if (value is bool)
                return (bool)value ? 1L : 0L;
            if (value is Guid)
                return value.ToString();
            return value;
        }

        /// <summary>SQLite's own message, without the wrapper's first line.</summary>
        private static string Message(Exception e)
        {
            string text = e.Message.Replace("\r", string.Empty);
            return e is SqliteException && text.Contains("\n") ? text.Substring(text.IndexOf('\n') + 1) : text;
        }

        // ---- transactions ----

        private void TransactionRequest(BinaryReader r)
        {
            ushort request = r.ReadUInt16();
            if (request == 5)           // begin
            {
                Begin();
                transaction = ++lastTransaction;
                EnvChange(8, BitConverter.GetBytes(transaction), new byte[0]);
            }
            else if (request == 7 || request == 8)  // commit, rollback
            {
                long ended = transaction;
                transaction = 0;
                if (request == 7)
                    Commit();
                else
                    Rollback();
                EnvChange(request == 7 ? (byte)9 : (byte)10, new byte[0], BitConverter.GetBytes(ended));
            }
            else
                throw new NotSupportedException(string.Format("Solicitud de transacción {0} no soportada.", request));
            WriteDone(Done, 0, 0, 0);
        }

        private void Exec(string sql)
        {
            using (var command = new SqliteCommand(sql, db))
                command.ExecuteNonQuery();
        }

        // ---- bulk load (SqlBulkCopy) ----

        /// <summary>
        /// The metadata query of SqlBulkCopy: @@trancount, the columns of the table and their
        /// collations (none given: the client then names none in its insert bulk).
        /// </summary>
        private void BulkCopyMetadata(string table)
        {
            WriteResult(new[] { new TdsColumn(string.Empty, TdsColumn.IntN, 4) }, new[] { new object[] { tranCount } });
            WriteDone(Done, DoneMore | DoneCount, SelectCommand, 1);
            List<TdsColumn> columns;
            using (var command = new SqliteCommand("select * from " + table, db))
            using (SqliteDataReader reader = command.ExecuteReader(CommandBehavior.SchemaOnly))
                columns = Columns(string.Empty, reader, new List<object[]>());
            WriteResult(columns, new object[0][]);
            WriteDone(Done, DoneMore | DoneCount, SelectCommand, 0);

            var collations = new[] { new TdsColumn("colid", TdsColumn.IntN, 4), new TdsColumn("name", TdsColumn.NVarChar, 256),
                new TdsColumn("tds_collation", TdsColumn.VarBinary, 5), new TdsColumn("collation_name", TdsColumn.NVarChar, 256) };
            WriteResult(collations, columns.Select((c, i) => new object[] { i + 1, c.Name, null, null }));
            WriteDone(Done, DoneCount, SelectCommand, columns.Count);
        }

        /// <summary>
        /// The rows of an insert bulk (COLMETADATA and ROW tokens), inserted into the table inside
        /// the current transaction, or in one of their own.
        /// </summary>
        private void BulkLoad(BinaryReader r)
        {
            bool own = tranCount == 0;
            int rows = 0;
            try
            {
                if (own)
                    Exec("BEGIN");
                var columns = new List<TdsColumn>();
                SqliteCommand insert = null;
                for (byte token = r.ReadByte(); token == 0x81 || token == 0xD1; token = r.ReadByte())
                {
                    if (token == 0x81)
                    {
                        for (int n = r.ReadUInt16(); n > 0; n--)
                        {
                            r.ReadBytes(6);     // user type, flags
                            TdsColumn column = TdsColumn.ReadTypeInfo(r);
                            column.Name = ReadText(r, r.ReadByte());
                            columns.Add(column);
                        }
                        insert = new SqliteCommand(string.Format("INSERT INTO {0} ({1}) VALUES ({2})", bulkTable,
                            string.Join(", ", columns.Select(c => "[" + c.Name + "]")), string.Join(", ", columns.Select((c, i) => "@p" + i))), db);
                        continue;
                    }
                    insert.Parameters.Clear();
                    for (int i = 0; i < columns.Count; i++)
                        insert.Parameters.AddWithValue("@p" + i, ToSqlite(columns[i].ReadValue(r)));
                    insert.ExecuteNonQuery();
                    rows++;
                }
                if (own)
                    Exec("COMMIT");
                WriteDone(Done, DoneCount, 0, rows);
            }
            catch (Exception)
            {
                if (own)
                    Exec("ROLLBACK");
                throw;
            }
        }
    }
}
