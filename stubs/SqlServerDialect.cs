// Stand-in for SQL Server, the product's database, which can't be had here: SQLite, through
// Microsoft.Data.Sqlite, opened so that the SQL written for SQL Server runs unchanged.
using System;
using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;

namespace BrariVan.Core.DataAccess
{
    /// <summary>
    /// Opens a SQLite database the way the product's SQL Server SQL needs: DateAdd(part, n, date)
    /// and GetUTCDate() are registered as functions, LIKE ignores case for all letters (as SQL
    /// Server's case-insensitive collation does, where SQLite's own LIKE folds ASCII only), and
    /// double-quoted strings are read as string literals when they name no column (so
    /// DateAdd("Day", ...) parses). A file that does not exist is created from the schema.
    /// </summary>
    internal static class SqlServerDialect
    {
        private const string DateFormat = "yyyy-MM-dd HH:mm:ss.FFFFFFF";

        /// <summary>Opens the database file, creating it from the schema when it does not exist.</summary>
        public static SqliteConnection Open(string databaseFile)
        {
            bool create = !File.Exists(databaseFile);
            if (create)
            {
                Directory.CreateDirectory(Path.GetDirectoryName(databaseFile));
            }
            SqliteConnection connection = new SqliteConnection(new SqliteConnectionStringBuilder { DataSource = databaseFile }.ToString());
            connection.Open();
            int result;
            SQLitePCL.raw.sqlite3_db_config(connection.Handle, SQLitePCL.raw.SQLITE_DBCONFIG_DQS_DML, 1, out result);
            connection.CreateFunction("GetUTCDate", () => DateTime.UtcNow.ToString(DateFormat, CultureInfo.InvariantCulture));
            connection.CreateFunction("DateAdd", (string part, long number, string date) => date == null ? null :
                DateAdd(part, number, DateTime.Parse(date, CultureInfo.InvariantCulture)).ToString(DateFormat, CultureInfo.InvariantCulture));
            connection.CreateFunction("like", (string pattern, string value) => pattern == null || value == null ? (bool?)null : Like(value, pattern));
            if (create)
            {
                CreateSchema(connection);
            }
            return connection;
        }

        private static DateTime DateAdd(string part, long number, DateTime date)
        {
            switch (part.ToLowerInvariant())
            {
                case "year": case "yy": case "yyyy": return date.AddYears((int)number);
                case "month": case "mm": case "m": return date.AddMonths((int)number);
                case "day": case "dd": case "d": return date.AddDays(number);
                case "hour": case "hh": return date.AddHours(number);
                case "minute": case "mi": case "n": return date.AddMinutes(number);
                case "second": case "ss": case "s": return date.AddSeconds(number);
                default: throw new ArgumentException("DateAdd does not know the date part " + part);
            }
        }

        /// <summary>SQL's "value LIKE pattern" (% any text, _ one character), ignoring case.</summary>
        private static bool Like(string value, string pattern)
        {
            string expression = "^" + Regex.Escape(pattern).Replace("%", ".*").Replace("_", ".") + "$";
            return Regex.IsMatch(value, expression, RegexOptions.IgnoreCase | RegexOptions.CultureInvariant | RegexOptions.Singleline);
        }

        private static void CreateSchema(SqliteConnection connection)
        {
            string schema;
            using (Stream stream = typeof(SqlServerDialect).Assembly.GetManifestResourceStream("Schema.sql"))
            using (StreamReader reader = new StreamReader(stream))
            {
                schema = reader.ReadToEnd();
            }
            using (SqliteTransaction transaction = connection.BeginTransaction())
            using (SqliteCommand command = connection.CreateCommand())
            {
                command.Transaction = transaction;
                command.CommandText = schema;
                command.ExecuteNonQuery();
                transaction.Commit();
            }
        }
    }
}
