// Stands in for Microsoft SQL Server: the T-SQL functions, operators and conversions that the
// satellites' SQL uses and SQLite lacks or does otherwise, registered as SQLite functions, and the
// collation of text comparisons. SqliteRewriter writes the calls.
using System;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace SqlServerStandIn
{
    /// <summary>
    /// GETDATE, YEAR, MONTH, DATEADD, DATEDIFF, DATEPART, CONCAT, STUFF, CAST/CONVERT (TSQL_CONVERT),
    /// + (TSQL_ADD: numbers add, texts join) and / (TSQL_DIV: error 8134 on zero), OBJECTNAME (the
    /// name in OBJECT_ID's argument) and the collation SQL_CI. Dates are texts 'yyyy-MM-dd HH:mm:ss.fff'.
    /// </summary>
    internal static class SqlFunctions
    {
        public const string DateFormat = "yyyy-MM-dd HH:mm:ss.fff";

        private static readonly CultureInfo Invariant = CultureInfo.InvariantCulture;
        private static readonly DateTime SqlEpoch = new DateTime(1900, 1, 1);
        private static readonly Regex DateText = new Regex(@"^\d{4}[-/]\d{1,2}[-/]\d{1,2}(?:[ T]\d{1,2}:\d{2}(?::\d{2}(?:\.\d{1,7})?)?)?$");
        private static readonly string[] DateFormats = { DateFormat, "yyyy-MM-dd HH:mm:ss", "yyyy-MM-dd", "yyyy/M/d", "yyyy/M/d H:mm:ss", "yyyy-M-d H:mm:ss.FFFFFFF", "yyyy-MM-ddTHH:mm:ss.FFFFFFF", "yyyyMMdd" };
        private static bool registered;

        public static void Register()
        {
            if (registered)
                return;
            registered = true;
            foreach (Type function in typeof(SqlFunctions).GetNestedTypes(System.Reflection.BindingFlags.NonPublic).Where(t => t.IsSubclassOf(typeof(SqliteFunction))))
                SqliteFunction.RegisterFunction(function);
        }

        private static bool IsNull(object value)
        {
            return value == null || value is DBNull;
        }

        /// <summary>A date from its text (an empty one is 1900-01-01), a DateTime, or a number of days since 1900-01-01 (as T-SQL reads 0).</summary>
        public static DateTime ToDate(object value)
        {
            if (value is DateTime)
                return (DateTime)value;
            if (value is long || value is int || value is double)
                return SqlEpoch.AddDays(Convert.ToDouble(value, Invariant));
            string text = Convert.ToString(value, Invariant).Trim();
            if (text.Length == 0)
                return SqlEpoch;
            DateTime date;
            if (DateTime.TryParseExact(text, DateFormats, Invariant, DateTimeStyles.None, out date) || DateTime.TryParse(text, Invariant, DateTimeStyles.None, out date))
                return date;
            throw new SqlError(241, "Conversion failed when converting date and/or time from character string.");
        }

        private static string DateResult(DateTime date)
        {
            return date.ToString(DateFormat, Invariant);
        }

        private static object Number(object value)
        {
            if (!(value is string))
                return value;
            long integer;
            double real;
            string text = ((string)value).Trim();
            if (long.TryParse(text, NumberStyles.Integer, Invariant, out integer))
                return integer;
            if (double.TryParse(text, NumberStyles.Float, Invariant, out real))
                return real;
            throw new SqlError(245, string.Format("Conversion failed when converting the varchar value '{0}' to data type int.", value));
        }

        private static string Text(object value)
        {
            return value is byte[] ? System.Text.Encoding.UTF8.GetString((byte[])value) : Convert.ToString(value, Invariant);
        }

        private static string Part(object part)
        {
            switch (Convert.ToString(part, Invariant).ToLowerInvariant())
            {
                case "year": case "yy": case "yyyy": return "year";
                case "quarter": case "qq": case "q": return "quarter";
                case "month": case "mm": case "m": return "month";
                case "dayofyear": case "dy": case "y": return "dayofyear";
                case "day": case "dd": case "d": return "day";
                case "week": case "wk": case "ww": return "week";
                case "weekday": case "dw": return "weekday";
                case "hour": case "hh": return "hour";
                case "minute": case "mi": case "n": return "minute";
                case "second": case "ss": case "s": return "second";
                case "millisecond": case "ms": return "millisecond";
                default: throw new SqlError(155, string.Format("'{0}' is not a recognized datepart option.", part));
            }
        }

        /// <summary>CAST(value AS type) / CONVERT(type, value, style): style 112 writes a date as yyyyMMdd.</summary>
        public static object ConvertTo(string type, object value, object style)
        {
            if (IsNull(value))
                return DBNull.Value;
            Match t = Regex.Match(type.ToUpperInvariant(), @"^(\w+)(?:\((\w+)(?:,\s*(\d+))?\))?$");
            string name = t.Groups[1].Value;
            if (name.Contains("CHAR") || name.EndsWith("TEXT"))
            {
                string text = !IsNull(style) && Convert.ToInt32(style, Invariant) == 112 ? ToDate(value).ToString("yyyyMMdd", Invariant)
                    : value is double ? ((double)value).ToString("0.############", Invariant) : Text(value);
                int length;
                return int.TryParse(t.Groups[2].Value, out length) && text.Length > length ? text.Substring(0, length) : text;
            }
            if (name == "BIT")
                return value is string ? (((string)value).Trim().Equals("true", StringComparison.OrdinalIgnoreCase) || ((string)value).Trim() == "1" ? 1L : 0L) : Convert.ToDouble(value, Invariant) != 0 ? 1L : 0L;
            if (name.EndsWith("INT"))
                return Convert.ToInt64(Math.Truncate(Convert.ToDouble(Number(value), Invariant)));
            if (name == "FLOAT" || name == "REAL")
                return Convert.ToDouble(Number(value), Invariant);
            if (name == "DECIMAL" || name == "NUMERIC" || name.EndsWith("MONEY"))
                return Math.Round(Convert.ToDouble(Number(value), Invariant), t.Groups[3].Success ? int.Parse(t.Groups[3].Value) : name.EndsWith("MONEY") ? 4 : 0, MidpointRounding.AwayFromZero);
            if (name.Contains("DATE") || name == "TIME")
                return DateResult(name == "DATE" ? ToDate(value).Date : ToDate(value));
            return value;
        }

        [SqliteFunction(Name = "GETDATE", Arguments = 0, FuncType = FunctionType.Scalar)]
        private class GetDate : SqliteFunction
        {
            public override object Invoke(object[] args) { return DateResult(DateTime.Now); }
        }

        [SqliteFunction(Name = "YEAR", Arguments = 1, FuncType = FunctionType.Scalar)]
        private class Year : SqliteFunction
        {
            public override object Invoke(object[] args) { return IsNull(args[0]) ? DBNull.Value : (object)(long)ToDate(args[0]).Year; }
        }

        [SqliteFunction(Name = "MONTH", Arguments = 1, FuncType = FunctionType.Scalar)]
        private class Month : SqliteFunction
        {
            public override object Invoke(object[] args) { return IsNull(args[0]) ? DBNull.Value : (object)(long)ToDate(args[0]).Month; }
        }

        [SqliteFunction(Name = "DATEADD", Arguments = 3, FuncType = FunctionType.Scalar)]
        private class DateAdd : SqliteFunction
        {
            public override object Invoke(object[] args)
            {
                if (IsNull(args[1]) || IsNull(args[2]))
                    return DBNull.Value;
                DateTime date = ToDate(args[2]);
                int n = Convert.ToInt32(Number(args[1]), Invariant);
                switch (Part(args[0]))
                {
                    case "year": return DateResult(date.AddYears(n));
                    case "quarter": return DateResult(date.AddMonths(3 * n));
                    case "month": return DateResult(date.AddMonths(n));
                    case "week": return DateResult(date.AddDays(7 * n));
                    case "hour": return DateResult(date.AddHours(n));
                    case "minute": return DateResult(date.AddMinutes(n));
                    case "second": return DateResult(date.AddSeconds(n));
                    case "millisecond": return DateResult(date.AddMilliseconds(n));
                    default: return DateResult(date.AddDays(n));
                }
            }
        }

        /// <summary>DATEDIFF: the boundaries of the part crossed from start to end.</summary>
        [SqliteFunction(Name = "DATEDIFF", Arguments = 3, FuncType = FunctionType.Scalar)]
        private class DateDiff : SqliteFunction
        {
            public override object Invoke(object[] args)
            {
                if (IsNull(args[1]) || IsNull(args[2]))
                    return DBNull.Value;
                DateTime start = ToDate(args[1]), end = ToDate(args[2]);
                switch (Part(args[0]))
                {
                    case "year": return (long)(end.Year - start.Year);
                    case "quarter": return (long)((end.Year - start.Year) * 4 + (end.Month - 1) / 3 - (start.Month - 1) / 3);
                    case "month": return (long)((end.Year - start.Year) * 12 + end.Month - start.Month);
                    case "week": return (long)Math.Floor((end.Date.AddDays(-(int)end.DayOfWeek) - start.Date.AddDays(-(int)start.DayOfWeek)).TotalDays / 7);
                    case "hour": return Units(start, end, TimeSpan.TicksPerHour);
                    case "minute": return Units(start, end, TimeSpan.TicksPerMinute);
                    case "second": return Units(start, end, TimeSpan.TicksPerSecond);
                    case "millisecond": return Units(start, end, TimeSpan.TicksPerMillisecond);
                    default: return (long)(end.Date - start.Date).TotalDays;
                }
            }

            private static long Units(DateTime start, DateTime end, long ticks)
            {
                return end.Ticks / ticks - start.Ticks / ticks;
            }
        }

        [SqliteFunction(Name = "DATEPART", Arguments = 2, FuncType = FunctionType.Scalar)]
        private class DatePart : SqliteFunction
        {
            public override object Invoke(object[] args)
            {
                if (IsNull(args[1]))
                    return DBNull.Value;
                DateTime date = ToDate(args[1]);
                switch (Part(args[0]))
                {
                    case "year": return (long)date.Year;
                    case "quarter": return (long)((date.Month - 1) / 3 + 1);
                    case "month": return (long)date.Month;
                    case "dayofyear": return (long)date.DayOfYear;
                    case "week": return (long)Invariant.Calendar.GetWeekOfYear(date, CalendarWeekRule.FirstDay, DayOfWeek.Sunday);
                    case "weekday": return (long)date.DayOfWeek + 1;
                    case "hour": return (long)date.Hour;
                    case "minute": return (long)date.Minute;
                    case "second": return (long)date.Second;
                    case "millisecond": return (long)date.Millisecond;
                    default: return (long)date.Day;
                }
            }
        }

        [SqliteFunction(Name = "CONCAT", Arguments = -1, FuncType = FunctionType.Scalar)]
        private class Concat : SqliteFunction
        {
            public override object Invoke(object[] args) { return string.Concat(args.Select(a => IsNull(a) ? string.Empty : ConvertTo("NVARCHAR", a, null))); }
        }

        [SqliteFunction(Name = "STUFF", Arguments = 4, FuncType = FunctionType.Scalar)]
        private class Stuff : SqliteFunction
        {
            public override object Invoke(object[] args)
            {
                if (IsNull(args[0]) || IsNull(args[1]) || IsNull(args[2]))
                    return DBNull.Value;
                string text = Text(args[0]);
                int start = Convert.ToInt32(args[1], Invariant) - 1, length = Convert.ToInt32(args[2], Invariant);
                if (start < 0 || start >= text.Length || length < 0)
                    return DBNull.Value;
                return text.Substring(0, start) + (IsNull(args[3]) ? string.Empty : Text(args[3])) + text.Substring(Math.Min(text.Length, start + length));
            }
        }

        [SqliteFunction(Name = "TSQL_CONVERT", Arguments = 3, FuncType = FunctionType.Scalar)]
        private class Conversion : SqliteFunction
        {
            public override object Invoke(object[] args) { return ConvertTo((string)args[0], args[1], args[2]); }
        }

        /// <summary>+: texts are joined, numbers added (a text with a number is read as a number, as T-SQL does).</summary>
        [SqliteFunction(Name = "TSQL_ADD", Arguments = 2, FuncType = FunctionType.Scalar)]
        private class Add : SqliteFunction
        {
            public override object Invoke(object[] args)
            {
                if (IsNull(args[0]) || IsNull(args[1]))
                    return DBNull.Value;
                if (args[0] is string && args[1] is string)
                    return (string)args[0] + (string)args[1];
                object a = Number(args[0]), b = Number(args[1]);
                return a is long && b is long ? (object)((long)a + (long)b) : Convert.ToDouble(a, Invariant) + Convert.ToDouble(b, Invariant);
            }
        }

        /// <summary>/: integer division between integers, error 8134 by zero.</summary>
        [SqliteFunction(Name = "TSQL_DIV", Arguments = 2, FuncType = FunctionType.Scalar)]
        private class Divide : SqliteFunction
        {
            public override object Invoke(object[] args)
            {
                if (IsNull(args[0]) || IsNull(args[1]))
                    return DBNull.Value;
                object a = Number(args[0]), b = Number(args[1]);
                if (Convert.ToDouble(b, Invariant) == 0)
                    throw new SqlError(8134, "Divide by zero error encountered.");
                return a is long && b is long ? (object)((long)a / (long)b) : Convert.ToDouble(a, Invariant) / Convert.ToDouble(b, Invariant);
            }
        }

        /// <summary>The object's own name in OBJECT_ID's argument ('dbo.X', 'tempdb..#X', '[X]').</summary>
        [SqliteFunction(Name = "OBJECTNAME", Arguments = 1, FuncType = FunctionType.Scalar)]
        private class ObjectName : SqliteFunction
        {
            public override object Invoke(object[] args) { return IsNull(args[0]) ? DBNull.Value : (object)Text(args[0]).Split('.').Last().Trim('[', ']'); }
        }

        /// <summary>
        /// SQL Server's default collation for text comparisons: case and trailing spaces do not count;
        /// two texts that are both dates (a stored date, a date-only literal) compare as dates.
        /// </summary>
        [SqliteFunction(Name = "SQL_CI", FuncType = FunctionType.Collation)]
        private class CaseInsensitive : SqliteFunction
        {
            public override int Compare(string x, string y)
            {
                if (DateText.IsMatch(x) && DateText.IsMatch(y))
                    return ToDate(x).CompareTo(ToDate(y));
                return string.Compare(x.TrimEnd(' '), y.TrimEnd(' '), Invariant, CompareOptions.IgnoreCase);
            }
        }
    }
}
