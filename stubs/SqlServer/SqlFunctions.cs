// Stands in for Microsoft SQL Server: the T-SQL scalar functions that the satellites' SQL calls
// and SQLite lacks by name, registered as SQLite functions. Nothing else of T-SQL is added.
using System;
using System.Globalization;
using Mono.Data.Sqlite;

namespace SqlServerStandIn
{
    /// <summary>GETDATE, YEAR and MONTH (ISNULL: see TdsSession.Run). Dates are texts 'yyyy-MM-dd HH:mm:ss.fff'.</summary>
    internal static class SqlFunctions
    {
        public const string DateFormat = "yyyy-MM-dd HH:mm:ss.fff";

        private static bool registered;

        public static void Register()
        {
            if (registered)
                return;
            registered = true;
            SqliteFunction.RegisterFunction(typeof(GetDate));
            SqliteFunction.RegisterFunction(typeof(Year));
            SqliteFunction.RegisterFunction(typeof(Month));
        }

        private static object DatePart(object value, Func<DateTime, int> part)
        {
            if (value == null || value is DBNull)
                return DBNull.Value;
            DateTime date = value is DateTime ? (DateTime)value : DateTime.Parse(Convert.ToString(value, CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
            return (long)part(date);
        }

        [SqliteFunction(Name = "GETDATE", Arguments = 0, FuncType = FunctionType.Scalar)]
        private class GetDate : SqliteFunction
        {
            public override object Invoke(object[] args) { return DateTime.Now.ToString(DateFormat, CultureInfo.InvariantCulture); }
        }

        [SqliteFunction(Name = "YEAR", Arguments = 1, FuncType = FunctionType.Scalar)]
        private class Year : SqliteFunction
        {
            public override object Invoke(object[] args) { return DatePart(args[0], d => d.Year); }
        }

        [SqliteFunction(Name = "MONTH", Arguments = 1, FuncType = FunctionType.Scalar)]
        private class Month : SqliteFunction
        {
            public override object Invoke(object[] args) { return DatePart(args[0], d => d.Month); }
        }
    }
}
