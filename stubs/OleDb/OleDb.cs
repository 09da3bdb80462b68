// Stand-in for the Access database engine (the ACE OLE DB provider, Windows only), for the tests.
// It holds only the System.Data.OleDb members the program calls and runs them on SQLite
// (Microsoft.Data.Sqlite), behaving as Jet does where the program relies on it: parameters bind by
// position, #yyyy/MM/dd# literals, SELECT @@Identity, TOP n, Month()/Year(), [a.b] names, the bare
// column name Limit, Access DDL types, numbers only in number columns, case-insensitive text,
// dates kept in one text form ('yyyy-MM-dd HH:mm:ss', so a date-only literal equals a date stored
// at midnight), and the column types OleDb gives in Fill and ExecuteScalar.
using System.Collections.Generic;
using System.Data.Common;
using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;

namespace System.Data.OleDb
{
    public sealed class OleDbConnection : IDisposable
    {
        internal readonly SqliteConnection Inner;

        public OleDbConnection(string connectionString)
        {
            var b = new DbConnectionStringBuilder { ConnectionString = connectionString };
            // Only Data Source is read; Provider and every other keyword, such as a database
            // password, are ignored, whereas the ACE provider acts on them.
            string file = (string)b["Data Source"];
            if (file.StartsWith("|DataDirectory|", StringComparison.OrdinalIgnoreCase))
                file = Path.Combine(AppDomain.CurrentDomain.GetData("DataDirectory") as string ?? AppDomain.CurrentDomain.BaseDirectory,
                    file.Substring(15).TrimStart('\\', '/'));
            file = file.Replace('\\', Path.DirectorySeparatorChar);
            Inner = new SqliteConnection(new SqliteConnectionStringBuilder { DataSource = file, Mode = SqliteOpenMode.ReadWrite, Pooling = false }.ToString());
        }

        public ConnectionState State => Inner.State;

        public void Open()
        {
            if (Inner.State == ConnectionState.Open) throw new InvalidOperationException("The connection was not closed. The connection's current state is open.");
            Inner.Open();
            Inner.CreateFunction<object, object>("Month", v => DatePart(v)?.Month);
            Inner.CreateFunction<object, object>("Year", v => DatePart(v)?.Year);
        }

        static DateTime? DatePart(object v) =>
            v == null || v is DBNull ? null : v is string s ? Jet.ParseDate(s) : DateTime.FromOADate(Convert.ToDouble(v));

        public void Close() => Inner.Close();
        public OleDbTransaction BeginTransaction() => new OleDbTransaction(Inner.BeginTransaction());
        public void Dispose() => Inner.Dispose();
    }

    public sealed class OleDbTransaction
    {
        internal readonly SqliteTransaction Inner;
        internal OleDbTransaction(SqliteTransaction inner) { Inner = inner; }
        public void Commit() => Inner.Commit();
        public void Rollback() => Inner.Rollback();
    }

    public sealed class OleDbParameter
    {
        public OleDbParameter(string name, object value) { ParameterName = name; Value = value; }
        public string ParameterName { get; set; }
        public object Value { get; set; }
    }

    public sealed class OleDbParameterCollection : List<OleDbParameter>
    {
        public OleDbParameter AddWithValue(string parameterName, object value)
        {
            var p = new OleDbParameter(parameterName, value);
            Add(p);
            return p;
        }
    }

    public sealed class OleDbCommand
    {
        public OleDbCommand() { }
        public OleDbCommand(string cmdText, OleDbConnection connection) { CommandText = cmdText; Connection = connection; }

        public string CommandText { get; set; }
        public OleDbConnection Connection { get; set; }
        public OleDbTransaction Transaction { get; set; }
        public OleDbParameterCollection Parameters { get; } = new OleDbParameterCollection();

        public int ExecuteNonQuery()
        {
            using var c = Make();
            return c.ExecuteNonQuery();
        }

        public object ExecuteScalar()
        {
            using var c = Make();
            using var r = c.ExecuteReader();
            return r.Read() ? Jet.Value(r.GetValue(0), Jet.Types(r, c.CommandText)[0]) : null;
        }

        // Each @name becomes the next positional placeholder, bound to the value added in that place.
        internal SqliteCommand Make()
        {
            var c = Connection.Inner.CreateCommand();
            c.Transaction = Transaction?.Inner;
            c.CommandText = Jet.Rewrite(CommandText, out int n);
            if (Parameters.Count < n) throw new InvalidOperationException("No value given for one or more required parameters.");
            for (int i = 0; i < n; i++)
            {
                object v = Parameters[i].Value ?? throw new InvalidOperationException("Parameter " + Parameters[i].ParameterName + " has no default value.");
                c.Parameters.AddWithValue("@p" + i, v is DateTime d ? Jet.DateText(d) : v is decimal m ? (double)m : v);
            }
            return c;
        }
    }

    public sealed class OleDbDataAdapter
    {
        public OleDbDataAdapter(string selectCommandText, OleDbConnection selectConnection)
        {
            SelectCommand = new OleDbCommand(selectCommandText, selectConnection);
        }

        public OleDbCommand SelectCommand { get; set; }

        public int Fill(DataSet dataSet) => Fill(dataSet, "Table");

        public int Fill(DataSet dataSet, string srcTable)
        {
            var con = SelectCommand.Connection;
            bool wasOpen = con.State == ConnectionState.Open;
            if (!wasOpen) con.Open();
            try
            {
                using var c = SelectCommand.Make();
                using var r = c.ExecuteReader();
                var types = Jet.Types(r, c.CommandText);
                var t = dataSet.Tables[srcTable] ?? dataSet.Tables.Add(srcTable);
                var cols = new DataColumn[r.FieldCount];
                var seen = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
                for (int i = 0, expr = 1000; i < cols.Length; i++)
                {
                    string name = r.GetName(i);
                    if (!Regex.IsMatch(name, @"^\w+$")) name = "Expr" + expr++;
                    for (int k = 1; !seen.Add(name); k++) name = r.GetName(i) + k;
                    cols[i] = t.Columns[name] ?? t.Columns.Add(name, types[i]);
                }
                int rows = 0;
                while (r.Read())
                {
                    var row = t.NewRow();
                    for (int i = 0; i < cols.Length; i++) row[cols[i]] = Jet.Value(r.GetValue(i), types[i]);
                    t.Rows.Add(row);
                    rows++;
                }
                return rows;
            }
            finally
            {
                if (!wasOpen) con.Close();
            }
        }
    }

    static class Jet
    {
        static readonly CultureInfo Inv = CultureInfo.InvariantCulture;
        const RegexOptions I = RegexOptions.IgnoreCase;

        internal static string DateText(DateTime d) => d.ToString("yyyy-MM-dd HH:mm:ss", Inv);
        internal static DateTime ParseDate(string s) => DateTime.Parse(s, Inv);

        internal static string Rewrite(string sql, out int n)
        {
            int k = 0;
            string s = Regex.Replace(sql, @"'(?:[^']|'')*'?|\[([^\]]*)\]|#(\d{4})[/.-](\d{1,2})[/.-](\d{1,2})(?:\s+(\d{1,2}):(\d{2})(?::(\d{2}))?)?#|@@identity\b|@\w+|\b[A-Za-z_]\w*", m =>
            {
                string v = m.Value;
                int G(int g) => m.Groups[g].Success ? int.Parse(m.Groups[g].Value, Inv) : 0;
                return v[0] == '\'' ? v
                    : v[0] == '[' ? (v.Contains('.') ? m.Groups[1].Value : v)
                    : v[0] == '#' ? "'" + DateText(new DateTime(G(2), G(3), G(4), G(5), G(6), G(7))) + "'"
                    : v.StartsWith("@@") ? "last_insert_rowid()"
                    : v[0] == '@' ? "@p" + k++
                    : v.Equals("Limit", StringComparison.OrdinalIgnoreCase) ? "[Limit]" : v;
            }, I);
            n = k;
            var top = Regex.Match(s, @"^\s*select\s+top\s+(\d+)\s+", I);
            // LIMIT stops at exactly n rows, while Jet's TOP n also returns the rows that tie with
            // the last one on the ORDER BY.
            if (top.Success) s = "SELECT " + s.Substring(top.Length) + " LIMIT " + top.Groups[1].Value;
            if (Regex.IsMatch(s, @"^\s*create\s+table", I))
            {
                s = Regex.Replace(s, @"\bCOUNTER(\s+PRIMARY\s+KEY)?", "INTEGER PRIMARY KEY AUTOINCREMENT", I);
                // SQLite ignores the (n) size, so text longer than the field size is stored here,
                // while Access refuses it.
                s = Regex.Replace(s, @"\b(MEMO|TEXT)\b(\s*\(\d+\))?", "TEXT$2 COLLATE NOCASE", I);
                s = Regex.Replace(s, @"(\[?\w+\]?)\s+(LONG|DOUBLE)\b", "$1 $2 CHECK (typeof($1) IN ('integer', 'real', 'null'))", I);
            }
            return s;
        }

        // The .NET type OleDb gives each column: from its declared Access type, or for an
        // aggregate from the function (Count is a Long, Sum and Avg a Double).
        internal static Type[] Types(SqliteDataReader r, string sql)
        {
            var items = new List<string>();
            var sel = Regex.Match(sql, @"^\s*select\s+(.*?)\s+from\s", I | RegexOptions.Singleline);
            for (int i = 0, depth = 0, start = 0; sel.Success && i <= sel.Groups[1].Length; i++)
            {
                char c = i < sel.Groups[1].Length ? sel.Groups[1].Value[i] : ',';
                depth += c == '(' ? 1 : c == ')' ? -1 : 0;
                if (c == ',' && depth == 0) { items.Add(sel.Groups[1].Value.Substring(start, i - start).Trim().ToUpperInvariant()); start = i + 1; }
            }
            var types = new Type[r.FieldCount];
            for (int i = 0; i < types.Length; i++)
            {
                string item = items.Count == types.Length ? items[i] : "";
                string d = r.GetDataTypeName(i).ToUpperInvariant();
                types[i] = item.StartsWith("COUNT(") ? typeof(int)
                    : item.StartsWith("SUM(") || item.StartsWith("AVG(") ? typeof(double)
                    : d.Contains("BLOB") || d.Contains("BINARY") ? typeof(byte[])
                    : d.Contains("INT") || d.Contains("LONG") || d.Contains("COUNTER") ? typeof(int)
                    : d.Contains("DOUB") || d.Contains("REAL") || d.Contains("FLOA") || d.Contains("SINGLE") || d.Contains("CURRENCY") ? typeof(double)
                    : d.Contains("DATE") || d.Contains("TIME") ? typeof(DateTime)
                    : d.Contains("YESNO") || d.Contains("BIT") || d.Contains("BOOL") ? typeof(bool)
                    : typeof(string);
            }
            return types;
        }

        internal static object Value(object v, Type t) =>
            v is DBNull ? v
            : t == typeof(int) ? Convert.ToInt32(v, Inv)
            : t == typeof(double) ? Convert.ToDouble(v, Inv)
            : t == typeof(DateTime) ? (v is string s ? ParseDate(s) : DateTime.FromOADate(Convert.ToDouble(v, Inv)))
            : t == typeof(bool) ? Convert.ToDouble(v, Inv) != 0
            : t == typeof(byte[]) ? v
            : Convert.ToString(v, Inv);
    }
}
