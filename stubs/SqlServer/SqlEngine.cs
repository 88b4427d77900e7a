// Stand-in for SQL Server (not the real product): runs the T-SQL that the project sends on SQLite
// (Microsoft.Data.Sqlite), which does the real work, and writes the results as TDS tokens.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;

using Microsoft.Data.Sqlite;

namespace SqlServerStandIn
{
    internal sealed class SqlEngine : IDisposable
    {
        internal static readonly CultureInfo Invariant = CultureInfo.InvariantCulture;
        /// <summary>Dates are stored as this text, so that they compare and sort in SQL.</summary>
        internal const string DateFormat = "yyyy-MM-dd HH:mm:ss.fff";
        private const int DoneMore = 0x01, DoneError = 0x02, DoneCount = 0x10, Select = 0xC1;

        private static readonly Regex CreateProcedure = new Regex(@"^\s*CREATE\s+PROC(?:EDURE)?\s+([\w.\[\]]+)(.*?)\bAS\b(.*)$", RegexOptions.Singleline | RegexOptions.IgnoreCase);
        private static readonly Regex Use = new Regex(@"^USE\s+\[?(\w+)\]?$", RegexOptions.IgnoreCase);
        private static readonly Regex LineStatement = new Regex(@"^\s*(USE|PRINT)\b", RegexOptions.IgnoreCase);
        private static readonly Regex Changes = new Regex(@"^(INSERT|UPDATE|DELETE)\b", RegexOptions.IgnoreCase);
        private static readonly Regex ThreePartName = new Regex(@"(?<![\w.@])\w+\.\w*\.(\w+)");
        private static readonly Regex DateAddUnit = new Regex(@"\bDATEADD\s*\(\s*(\w+)\s*,", RegexOptions.IgnoreCase);
        private static readonly Regex MaxLength = new Regex(@"\(\s*max\s*\)", RegexOptions.IgnoreCase);
        private static readonly Regex Identity = new Regex(@"\bint\s+IDENTITY\s*\(\s*1\s*,\s*1\s*\)\s+PRIMARY\s+KEY\b", RegexOptions.IgnoreCase);

        private readonly SqliteConnection conn;
        internal string Database = "master";

        internal SqlEngine(string databaseFile)
        {
            conn = new SqliteConnection(new SqliteConnectionStringBuilder { DataSource = databaseFile, DefaultTimeout = 30 }.ToString());
            conn.Open();
            // Here getdate returns local time as text in DateFormat, where SQL Server returns a
            // datetime value.
            conn.CreateFunction("getdate", () => DateTime.Now.ToString(DateFormat, Invariant));
            // DATEADD likewise returns text here, not a datetime as in SQL Server.
            conn.CreateFunction<string, long, object, string>("DATEADD", DateAdd);
            conn.CreateFunction<object, long, string>("f_GB2BIG", GB2BIG);
        }

        /// <summary>Creates the database file with the script when the file is new.</summary>
        internal static void CreateDatabase(string databaseFile, string scriptFile)
        {
            bool isNew = !File.Exists(databaseFile);
            using (SqlEngine engine = new SqlEngine(databaseFile))
            {
                engine.Execute("CREATE TABLE IF NOT EXISTS StandInProcedure (Name TEXT PRIMARY KEY COLLATE NOCASE, Body TEXT)");
                if (!isNew)
                    return;
                engine.Execute("PRAGMA journal_mode=WAL");
                if (scriptFile == null)
                    return;
                bool select;
                foreach (string statement in Split(File.ReadAllText(scriptFile)))
                    engine.Statement(statement, new Dictionary<string, object>(), new TdsWriter(), out select);
            }
        }

        public void Dispose()
        {
            conn.Dispose();
        }

        internal void Execute(string sql)
        {
            using (SqliteCommand cmd = conn.CreateCommand())
            {
                cmd.CommandText = sql;
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>A reset connection leaves no transaction open.</summary>
        internal void Reset()
        {
            try { Execute("ROLLBACK"); }
            catch (SqliteException) { }
        }

        /// <summary>
        /// Runs a batch statement by statement, each answered with doneToken (DONE in a batch, DONEINPROC in an
        /// RPC); a failure ends it with an ERROR token. CREATE PROCEDURE takes the whole batch.
        /// </summary>
        internal bool Run(string sql, Dictionary<string, object> parameters, TdsWriter w, int doneToken)
        {
            bool inProc = doneToken != 0xFD;
            Match procedure = CreateProcedure.Match(sql);
            List<string> statements = procedure.Success ? new List<string>() : Split(sql);
            try
            {
                if (procedure.Success)
                {
                    using (SqliteCommand cmd = conn.CreateCommand())
                    {
                        cmd.CommandText = "INSERT INTO StandInProcedure (Name, Body) VALUES (@name, @body)";
                        cmd.Parameters.AddWithValue("@name", ProcedureName(procedure.Groups[1].Value));
                        // The parameter list between the name and AS is dropped, so declared types
                        // and default values are not applied; a call binds the caller's values by
                        // name as they come.
                        cmd.Parameters.AddWithValue("@body", procedure.Groups[3].Value.Trim());
                        cmd.ExecuteNonQuery();
                    }
                }
                for (int i = 0; i < statements.Count; i++)
                {
                    bool select;
                    long count = Statement(statements[i], parameters, w, out select);
                    bool more = inProc || i < statements.Count - 1;
                    w.Done(doneToken, (more ? DoneMore : 0) | (count >= 0 ? DoneCount : 0), select ? Select : 0, Math.Max(count, 0));
                }
                if (statements.Count == 0)
                    w.Done(doneToken, inProc ? DoneMore : 0, 0, 0);
                return true;
            }
            catch (Exception e)
            {
                // Every failure is reported as error 50000 with SQLite's message, not with SQL
                // Server's own error number and text.
                w.Message(50000, 16, e.Message);
                w.Done(doneToken, (inProc ? DoneMore : 0) | DoneError, 0, 0);
                return false;
            }
        }

        /// <summary>Runs a procedure made with CREATE PROCEDURE, its parameters bound by name.</summary>
        internal bool RunProcedure(string name, Dictionary<string, object> parameters, TdsWriter w)
        {
            string body;
            using (SqliteCommand cmd = conn.CreateCommand())
            {
                cmd.CommandText = "SELECT Body FROM StandInProcedure WHERE Name=@name";
                cmd.Parameters.AddWithValue("@name", ProcedureName(name));
                body = cmd.ExecuteScalar() as string;
            }
            if (body != null)
                return Run(body, parameters, w, 0xFF);
            w.Message(2812, 16, "Could not find stored procedure '" + name + "'.");
            return false;
        }

        private static string ProcedureName(string name)
        {
            string[] parts = name.Split('.');
            // Only the last part of the name is kept, so procedures of the same name in different
            // schemas collide, while SQL Server keeps them apart.
            return parts[parts.Length - 1].Trim('[', ']');
        }

        /// <summary>One statement: USE, PRINT, or SQL for SQLite. Returns the rows affected or sent, -1 for none.</summary>
        private long Statement(string sql, Dictionary<string, object> parameters, TdsWriter w, out bool select)
        {
            select = false;
            Match use = Use.Match(sql);
            if (use.Success)
            {
                string old = Database;
                // Any database name is accepted and only the reported name changes, since all
                // databases share one SQLite file; SQL Server fails on a database that does not
                // exist.
                Database = use.Groups[1].Value;
                w.EnvChange(1, Database, old);
                w.Message(5701, 0, "Changed database context to '" + Database + "'.");
                return -1;
            }
            bool print = LineStatement.Match(sql).Groups[1].Value.ToUpperInvariant() == "PRINT";
            using (SqliteCommand cmd = conn.CreateCommand())
            {
                cmd.CommandText = Translate(print ? "SELECT " + sql.Substring(5) : sql);
                foreach (KeyValuePair<string, object> parameter in parameters)
                    cmd.Parameters.AddWithValue(parameter.Key, Bind(parameter.Value));
                using (SqliteDataReader reader = cmd.ExecuteReader())
                {
                    if (print)
                    {
                        reader.Read();
                        w.Message(0, 0, Convert.ToString(reader.GetValue(0), Invariant));
                        return -1;
                    }
                    if (reader.FieldCount == 0)
                        return Changes.IsMatch(sql) ? reader.RecordsAffected : -1;
                    select = true;
                    return Results(reader, w);
                }
            }
        }

        /// <summary>COLMETADATA and the rows; column types from the declared type, else from the values.</summary>
        private static long Results(SqliteDataReader reader, TdsWriter w)
        {
            int n = reader.FieldCount;
            string[] names = new string[n], declared = new string[n];
            for (int i = 0; i < n; i++)
            {
                names[i] = reader.GetName(i);
                declared[i] = DeclaredType(reader, i);
            }
            List<object[]> rows = new List<object[]>();
            while (reader.Read())
            {
                object[] values = new object[n];
                reader.GetValues(values);
                rows.Add(values);
            }
            ColumnKind[] kinds = new ColumnKind[n];
            int[] scales = new int[n];
            for (int i = 0; i < n; i++)
            {
                kinds[i] = declared[i] != null ? KindOf(declared[i]) : KindOf(rows, i);
                if (kinds[i] != ColumnKind.Decimal)
                    continue;
                foreach (object[] row in rows)
                {
                    if (row[i] != DBNull.Value)
                        scales[i] = Math.Max(scales[i], Convert.ToDecimal(row[i], Invariant).Scale);
                }
            }
            w.ColumnMetadata(names, kinds, scales);
            foreach (object[] row in rows)
                w.Row(row, kinds, scales);
            return rows.Count;
        }

        // the column's declared type; null for an expression, whose type SQLite names by its storage class
        private static string DeclaredType(SqliteDataReader reader, int i)
        {
            try
            {
                string type = reader.GetDataTypeName(i);
                return Array.IndexOf(new[] { "INTEGER", "REAL", "TEXT", "BLOB" }, type) >= 0 ? null : type;
            }
            catch (InvalidOperationException)
            {
                return null;
            }
        }

        private static ColumnKind KindOf(string declared)
        {
            string type = declared.ToLowerInvariant();
            if (type.Contains("char") || type.Contains("text"))
                return ColumnKind.NVarChar;
            if (type.Contains("date") || type.Contains("time"))
                return ColumnKind.DateTime;
            if (type.Contains("bigint"))
                return ColumnKind.BigInt;
            if (type.Contains("bit"))
                return ColumnKind.Bit;
            if (type.Contains("int"))
                return ColumnKind.Int;
            if (type.Contains("decimal") || type.Contains("numeric"))
                return ColumnKind.Decimal;
            if (type.Contains("float") || type.Contains("real"))
                return ColumnKind.Float;
            return type.Contains("binary") ? ColumnKind.VarBinary : ColumnKind.NVarChar;
        }

        private static ColumnKind KindOf(List<object[]> rows, int i)
        {
            ColumnKind? kind = null;
            foreach (object[] row in rows)
            {
                object value = row[i];
                if (value == DBNull.Value)
                    continue;
                ColumnKind next = value is long ? ((long)value == (int)(long)value ? ColumnKind.Int : ColumnKind.BigInt)
                    : value is double ? ColumnKind.Float
                    : value is byte[] ? ColumnKind.VarBinary
                    : IsDate(value) ? ColumnKind.DateTime : ColumnKind.NVarChar;
                if (kind == null || kind == ColumnKind.Int && next == ColumnKind.BigInt)
                    kind = next;
                else if (kind != next && !(kind == ColumnKind.BigInt && next == ColumnKind.Int))
                {
                    // integers mixed with reals (SQLite keeps 20.00 of a decimal column as 20) are floating-point
                    if (!IsNumber(kind.Value) || !IsNumber(next))
                        return ColumnKind.NVarChar;
                    kind = ColumnKind.Float;
                }
            }
            // An expression column with only nulls, or with no rows, is sent as NVarChar, where
            // SQL Server types it from the expression itself.
            return kind ?? ColumnKind.NVarChar;
        }

        private static bool IsNumber(ColumnKind kind)
        {
            return kind == ColumnKind.Int || kind == ColumnKind.BigInt || kind == ColumnKind.Float;
        }

        private static bool IsDate(object value)
        {
            DateTime date;
            return value is string && DateTime.TryParseExact((string)value, DateFormat, Invariant, DateTimeStyles.None, out date);
        }

        internal static DateTime ParseDate(object value)
        {
            return value is DateTime ? (DateTime)value : DateTime.Parse(Convert.ToString(value, Invariant), Invariant);
        }

        // a parameter's value as SQLite stores it
        private static object Bind(object value)
        {
            if (value is DateTime)
                return ((DateTime)value).ToString(DateFormat, Invariant);
            if (value is bool)
                return (bool)value ? 1L : 0L;
            // Decimals are stored as doubles, so digits beyond double precision are lost, unlike
            // SQL Server's exact decimal.
            if (value is decimal)
                return (double)(decimal)value;
            return value;
        }

        /// <summary>Splits a batch at semicolons outside string literals; USE and PRINT end at the line's end.</summary>
        private static List<string> Split(string sql)
        {
            List<string> statements = new List<string>();
            StringBuilder current = new StringBuilder();
            for (int i = 0; i <= sql.Length; i++)
            {
                if (i < sql.Length && sql[i] == '\'')
                {
                    int end = LiteralEnd(sql, i);
                    current.Append(sql, i, end - i);
                    i = end - 1;
                }
                else if (i == sql.Length || sql[i] == ';' || sql[i] == '\n' && LineStatement.IsMatch(current.ToString()))
                {
                    string statement = current.ToString().Trim();
                    if (statement.Length > 0)
                        statements.Add(statement);
                    current.Clear();
                }
                else
                {
                    current.Append(sql[i]);
                }
            }
            return statements;
        }

        // the index after the string literal that starts at start
        private static int LiteralEnd(string sql, int start)
        {
            int i = start + 1;
            while (i < sql.Length)
            {
                if (sql[i] == '\'' && (i + 1 >= sql.Length || sql[i + 1] != '\''))
                    return i + 1;
                i += sql[i] == '\'' ? 2 : 1;
            }
            return sql.Length;
        }

        /// <summary>
        /// T-SQL to SQLite outside string literals: db.owner.object and db..object to object, DATEADD's bare unit
        /// quoted, (max) lengths dropped, an int IDENTITY(1,1) key numbered by SQLite, N'' literals plain.
        /// </summary>
        private static string Translate(string sql)
        {
            StringBuilder result = new StringBuilder(), code = new StringBuilder();
            for (int i = 0; i < sql.Length;)
            {
                if (sql[i] != '\'')
                {
                    code.Append(sql[i++]);
                    continue;
                }
                int n = code.Length;
                if (n > 0 && char.ToUpperInvariant(code[n - 1]) == 'N' && (n == 1 || !char.IsLetterOrDigit(code[n - 2]) && code[n - 2] != '_'))
                    code.Length--;
                result.Append(Rewrite(code.ToString()));
                code.Clear();
                int end = LiteralEnd(sql, i);
                result.Append(sql, i, end - i);
                i = end;
            }
            return result.Append(Rewrite(code.ToString())).ToString();
        }

        private static string Rewrite(string code)
        {
            code = ThreePartName.Replace(code, "$1");
            code = DateAddUnit.Replace(code, "DATEADD('$1',");
            code = MaxLength.Replace(code, "");
            return Identity.Replace(code, "INTEGER PRIMARY KEY AUTOINCREMENT");
        }

        private static string DateAdd(string unit, long number, object date)
        {
            if (date == null || date == DBNull.Value)
                return null;
            DateTime value = ParseDate(date);
            switch (unit.ToLowerInvariant())
            {
                case "year": case "yy": case "yyyy": value = value.AddYears((int)number); break;
                case "month": case "mm": case "m": value = value.AddMonths((int)number); break;
                case "day": case "dd": case "d": value = value.AddDays(number); break;
                case "hour": case "hh": value = value.AddHours(number); break;
                case "minute": case "mi": case "n": value = value.AddMinutes(number); break;
                case "second": case "ss": case "s": value = value.AddSeconds(number); break;
                // Units such as quarter, week or millisecond, which SQL Server accepts, fail here.
                default: throw new ArgumentException("DATEADD unit " + unit + " is not served.");
            }
            return value.ToString(DateFormat, Invariant);
        }

        /// <summary>
        /// f_GB2BIG(text, toBig): with toBig = 1 each character found in column GB of table GB2BIG becomes its BIG,
        /// otherwise each BIG becomes its GB; where a character has several rows, the first inserted counts.
        /// </summary>
        private string GB2BIG(object text, long toBig)
        {
            if (text == null || text == DBNull.Value)
                return null;
            Dictionary<char, char> map = new Dictionary<char, char>();
            using (SqliteCommand cmd = conn.CreateCommand())
            {
                cmd.CommandText = toBig == 1 ? "SELECT GB, BIG FROM GB2BIG" : "SELECT BIG, GB FROM GB2BIG";
                using (SqliteDataReader reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        if (!reader.IsDBNull(0) && !reader.IsDBNull(1) && reader.GetString(0).Length > 0 && reader.GetString(1).Length > 0)
                            map.TryAdd(reader.GetString(0)[0], reader.GetString(1)[0]);
                    }
                }
            }
            char[] chars = ((string)text).ToCharArray();
            for (int i = 0; i < chars.Length; i++)
            {
                char to;
                if (map.TryGetValue(chars[i], out to))
                    chars[i] = to;
            }
            return new string(chars);
        }
    }
}
