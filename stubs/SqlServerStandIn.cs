// Stand-in for SQL Server, which no machine here runs: a connection that hands the SQL to SQLite
// and translates only the T-SQL that this project sends and SQLite can't read.
using System;
using System.Globalization;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;

namespace Bralerio.Stubs
{
    public class SqlServerConnection : SqliteConnection
    {
        public SqlServerConnection(string connectionString)
            : base(connectionString)
        {
        }

        public override SqliteCommand CreateCommand()
        {
            return new SqlServerCommand { Connection = this };
        }
    }

    public class SqlServerCommand : SqliteCommand
    {
        static readonly Regex dateOnly = new Regex(
            @"CONVERT\s*\(\s*DATETIME\s*,\s*FLOOR\s*\(\s*CONVERT\s*\(\s*FLOAT\s*,\s*([^()]+?)\s*\)\s*\)\s*\)",
            RegexOptions.IgnoreCase);
        static readonly Regex literal = new Regex("'((?:[^']|'')*)'");

        public override string CommandText
        {
            get { return base.CommandText; }
            set { base.CommandText = Translate(value); }
        }

        /// <summary>
        /// CONVERT(DATETIME, FLOOR(CONVERT(FLOAT,X))) becomes date(X), and a literal written as
        /// dd/MMM/yyyy in the current culture becomes an ISO date.
        /// </summary>
        static string Translate(string sql)
        {
            if (sql == null)
            {
                return null;
            }
            sql = dateOnly.Replace(sql, "date($1)");
            return literal.Replace(sql, match =>
            {
                DateTime date;
                return DateTime.TryParseExact(match.Groups[1].Value, "dd/MMM/yyyy", CultureInfo.CurrentCulture, DateTimeStyles.None, out date)
                    ? "'" + date.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture) + "'"
                    : match.Value;
            });
        }
    }
}
