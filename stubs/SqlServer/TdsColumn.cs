// Stands in for Microsoft SQL Server: the column and parameter types of the TDS stream (TYPE_INFO)
// and their values, as System.Data.SqlClient reads and writes them.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace SqlServerStandIn
{
    /// <summary>
    /// A column of a result set, a column of a bulk load or a parameter of an RPC: its TDS type and
    /// how its values are written and read. Results use the nullable types only (INTN, BITN, FLTN,
    /// DECIMALN, DATETIMN, NVARCHAR, BIGVARBINARY).
    /// </summary>
    internal class TdsColumn
    {
        public const byte IntN = 0x26, BitN = 0x68, FloatN = 0x6D, DecimalN = 0x6A, NumericN = 0x6C, DateTimeN = 0x6F,
            Guid = 0x24, Date = 0x28, DateTime2 = 0x2A, NVarChar = 0xE7, NChar = 0xEF, NText = 0x63,
            VarChar = 0xA7, Char = 0xAF, Text = 0x23, VarBinary = 0xA5, Binary = 0xAD;
        /// <summary>Length of a (MAX) column, whose values go in chunks (PLP).</summary>
        public const int Max = 0xFFFF;
        private static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 }; // Latin1_General, CI_AS
        private static readonly DateTime SqlEpoch = new DateTime(1900, 1, 1);
        private static readonly CultureInfo Invariant = CultureInfo.InvariantCulture;
        private static readonly Regex StoredDate = new Regex(@"^\d{4}-\d{2}-\d{2} \d{2}:\d{2}:\d{2}\.\d{3}$");

        public string Name = string.Empty;
        public byte Type;
        public int Length;
        public byte Precision, Scale;

        public TdsColumn() { }

        public TdsColumn(string name, byte type, int length, byte precision = 0, byte scale = 0)
        {
            Name = name;
            Type = type;
            Length = length;
            Precision = precision;
            Scale = scale;
        }

        /// <summary>The type of a SQLite column: from its declared type, else from its values (dates: texts 'yyyy-MM-dd HH:mm:ss.fff').</summary>
        public static TdsColumn Of(string name, string declared, object[] values)
        {
            string t = (declared ?? string.Empty).ToUpperInvariant();
            Match size = Regex.Match(t, @"\(\s*(\d+|MAX)\s*(?:,\s*(\d+)\s*)?\)");
            if (t.Contains("CHAR") || t.Contains("TEXT") || t.Contains("CLOB"))
                return new TdsColumn(name, NVarChar, size.Success && size.Groups[1].Value != "MAX" && int.Parse(size.Groups[1].Value) <= 4000 ? 2 * int.Parse(size.Groups[1].Value) : Max);
            if (t.Contains("BIGINT"))
                return new TdsColumn(name, IntN, 8);
            if (t.Contains("INT"))
                return new TdsColumn(name, IntN, 4);
            if (t.StartsWith("BIT"))
                return new TdsColumn(name, BitN, 1);
            if (t.Contains("DEC") || t.Contains("NUMERIC") || t.Contains("MONEY"))
            {
                byte precision = size.Success ? byte.Parse(size.Groups[1].Value) : (byte)(t.Contains("MONEY") ? 19 : 18);
                byte scale = size.Groups[2].Success ? byte.Parse(size.Groups[2].Value) : (byte)(t.Contains("MONEY") ? 4 : 0);
                return new TdsColumn(name, DecimalN, 17, precision, scale);     // 17: SqlBulkCopy writes 16-byte mantissas
            }
            if (t.Contains("FLOA") || t.Contains("REAL") || t.Contains("DOUB"))
                return new TdsColumn(name, FloatN, 8);
            if (t.Contains("DATE") || t.Contains("TIME"))
                return new TdsColumn(name, DateTimeN, 8);
            if (t.Contains("BINARY") || t.Contains("BLOB") || t.Contains("IMAGE"))
                return new TdsColumn(name, VarBinary, Max);

            // An expression or a column without a declared type: from what its values hold.
            var kinds = values.Where(v => v != null && !(v is DBNull)).Select(v => v.GetType()).Distinct().ToList();
            if (kinds.Count == 0 || kinds.All(k => k == typeof(long) || k == typeof(int)))
                return new TdsColumn(name, IntN, values.All(v => !(v is long) || ((long)v >= int.MinValue && (long)v <= int.MaxValue)) ? 4 : 8);
            if (kinds.All(k => k == typeof(long) || k == typeof(int) || k == typeof(double)))
                return new TdsColumn(name, FloatN, 8);
            if (kinds.All(k => k == typeof(byte[])))
                return new TdsColumn(name, VarBinary, Max);
            if (values.All(v => !(v is string) || StoredDate.IsMatch((string)v)))
                return new TdsColumn(name, DateTimeN, 8);
            return new TdsColumn(name, NVarChar, Max);
        }

        public void WriteTypeInfo(BinaryWriter w)
        {
            w.Write(Type);
            switch (Type)
            {
                case DecimalN:
                    w.Write((byte)Length);
                    w.Write(Precision);
                    w.Write(Scale);
                    break;
                case NVarChar:
                    w.Write((ushort)Length);
                    w.Write(Collation);
                    break;
                case VarBinary:
                    w.Write((ushort)Length);
                    break;
                default:
                    w.Write((byte)Length);
                    break;
            }
        }

        public void WriteValue(BinaryWriter w, object value)
        {
            bool isNull = value == null || value is DBNull;
            if (Type == NVarChar || Type == VarBinary)
            {
                byte[] bytes = isNull ? null : value as byte[] ?? (Type == NVarChar ? Encoding.Unicode : Encoding.UTF8).GetBytes(Convert.ToString(value, Invariant));
                if (Length != Max)
                {
                    w.Write(bytes == null ? (ushort)0xFFFF : (ushort)bytes.Length);
                    w.Write(bytes ?? new byte[0]);
                    return;
                }
                w.Write(bytes == null ? ulong.MaxValue : (ulong)bytes.Length);
                if (bytes != null && bytes.Length > 0)
                {
                    w.Write(bytes.Length);
                    w.Write(bytes);
                }
                if (bytes != null)
                    w.Write(0);
                return;
            }
            if (isNull)
            {
                w.Write((byte)0);
                return;
            }
            w.Write((byte)Length);
            switch (Type)
            {
                case IntN:
                    if (Length == 8)
                        w.Write(Convert.ToInt64(value, Invariant));
                    else
                        w.Write(Convert.ToInt32(value, Invariant));
                    break;
                case BitN:
                    w.Write(Convert.ToBoolean(value, Invariant));
                    break;
                case FloatN:
                    w.Write(Convert.ToDouble(value, Invariant));
                    break;
                case DateTimeN:
                    DateTime date = value is DateTime ? (DateTime)value : DateTime.Parse(Convert.ToString(value, Invariant), Invariant);
                    w.Write((date.Date - SqlEpoch).Days);
                    w.Write((uint)Math.Min(25919999, Math.Round(date.TimeOfDay.Ticks * 300.0 / TimeSpan.TicksPerSecond)));
                    break;
                case DecimalN:
                    decimal number = Math.Round(Convert.ToDecimal(value, Invariant), Scale);
                    decimal mantissa = Math.Abs(number);
                    for (int i = 0; i < Scale; i++)
                        mantissa *= 10;
                    int[] bits = decimal.GetBits(decimal.Truncate(mantissa));
                    var bytes = new byte[16];
                    Buffer.BlockCopy(bits, 0, bytes, 0, 12);
                    w.Write(number >= 0 ? (byte)1 : (byte)0);
                    w.Write(bytes, 0, Length - 1);
                    break;
            }
        }

        /// <summary>Reads a TYPE_INFO as the client writes it for a parameter or a bulk-load column.</summary>
        public static TdsColumn ReadTypeInfo(BinaryReader r)
        {
            var column = new TdsColumn { Type = r.ReadByte() };
            switch (column.Type)
            {
                case DecimalN:
                case NumericN:
                    column.Length = r.ReadByte();
                    column.Precision = r.ReadByte();
                    column.Scale = r.ReadByte();
                    break;
                case NVarChar:
                case NChar:
                case VarChar:
                case Char:
                    column.Length = r.ReadUInt16();
                    r.ReadBytes(5);
                    break;
                case VarBinary:
                case Binary:
                    column.Length = r.ReadUInt16();
                    break;
                case NText:
                case Text:
                    column.Length = r.ReadInt32();
                    r.ReadBytes(5);
                    break;
                case Date:
                    break;
                case DateTime2:
                    column.Scale = r.ReadByte();
                    break;
                default:
                    column.Length = r.ReadByte();
                    break;
            }
            return column;
        }

        /// <summary>Reads one value of this type; NULL comes back as DBNull.</summary>
        public object ReadValue(BinaryReader r)
        {
            switch (Type)
            {
                case NVarChar:
                case NChar:
                case NText:
                    byte[] unicode = ReadBytes(r);
                    return unicode == null ? DBNull.Value : (object)Encoding.Unicode.GetString(unicode);
                case VarChar:
                case Char:
                case Text:
                    byte[] ansi = ReadBytes(r);
                    return ansi == null ? DBNull.Value : (object)Encoding.GetEncoding(1252).GetString(ansi);
                case VarBinary:
                case Binary:
                    return (object)ReadBytes(r) ?? DBNull.Value;
            }

            int n = r.ReadByte();
            if (n == 0)
                return DBNull.Value;
            switch (Type)
            {
                case IntN:
                    return n == 1 ? r.ReadByte() : n == 2 ? r.ReadInt16() : n == 4 ? r.ReadInt32() : (object)r.ReadInt64();
                case BitN:
                    return r.ReadByte() != 0;
                case FloatN:
                    return n == 4 ? r.ReadSingle() : (object)r.ReadDouble();
                case DateTimeN:
                    if (n == 4)
                        return SqlEpoch.AddDays(r.ReadUInt16()).AddMinutes(r.ReadUInt16());
                    DateTime day = SqlEpoch.AddDays(r.ReadInt32());
                    return day.AddTicks((long)Math.Round(r.ReadUInt32() * (double)TimeSpan.TicksPerSecond / 300 / TimeSpan.TicksPerMillisecond) * TimeSpan.TicksPerMillisecond);
                case DecimalN:
                case NumericN:
                    bool positive = r.ReadByte() != 0;
                    var bytes = new byte[16];
                    r.Read(bytes, 0, n - 1);
                    return new decimal(BitConverter.ToInt32(bytes, 0), BitConverter.ToInt32(bytes, 4), BitConverter.ToInt32(bytes, 8), !positive, Scale);
                case Guid:
                    return new Guid(r.ReadBytes(16));
                case Date:
                    return DateTime.MinValue.AddDays(ReadUnsigned(r, 3));
                case DateTime2:
                    long time = ReadUnsigned(r, n - 3);
                    for (int i = Scale; i < 7; i++)
                        time *= 10;
                    return DateTime.MinValue.AddDays(ReadUnsigned(r, 3)).AddTicks(time);
                default:
                    throw new NotSupportedException(string.Format("Tipo de dato TDS 0x{0:X2} no soportado.", Type));
            }
        }

        private static long ReadUnsigned(BinaryReader r, int count)
        {
            long value = 0;
            for (int i = 0; i < count; i++)
                value |= (long)r.ReadByte() << (8 * i);
            return value;
        }

        /// <summary>A variable-length value: 2-byte length, 4-byte length (TEXT) or chunks (MAX).</summary>
        private byte[] ReadBytes(BinaryReader r)
        {
            if (Type == NText || Type == Text)
            {
                int length = r.ReadInt32();
                return length < 0 ? null : r.ReadBytes(length);
            }
            if (Length != Max)
            {
                ushort length = r.ReadUInt16();
                return length == 0xFFFF ? null : r.ReadBytes(length);
            }
            if (r.ReadUInt64() == ulong.MaxValue)
                return null;
            var chunks = new MemoryStream();
            for (uint chunk = r.ReadUInt32(); chunk != 0; chunk = r.ReadUInt32())
                chunks.Write(r.ReadBytes((int)chunk), 0, (int)chunk);
            return chunks.ToArray();
        }
    }
}
