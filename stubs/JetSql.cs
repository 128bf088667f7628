// Stand-in for the Jet 4.0 engine under the OLE DB, DAO, ADOX and JRO stand-ins: each .mdb file is an SQLite database (Mono.Data.Sqlite); links, stored queries and Jet SQL are carried over.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

internal static class JetSql
{
    const string DateFmt = "yyyy-MM-dd HH:mm:ss";
    static readonly Regex Tok = new Regex(@"'(?:[^']|'')*'|\[[^\]]*\]|#[^#]*#|[\w\u30FB]+|\s+|.");

    static JetSql()
    {
        // Only Format, CInt, IsNull, Month and Year are added to SQLite here, so a Jet function
        // outside these and SQLite's own, such as DateSerial, fails as unknown where Jet runs it.
        foreach (Type t in new[] { typeof(JetFormat), typeof(JetCInt), typeof(JetIsNull), typeof(JetMonth), typeof(JetYear) })
            SqliteFunction.RegisterFunction(t);
    }

    /// <summary>Jet paths (backslashes, |DataDirectory|) as this system's paths.</summary>
    internal static string FilePath(string p)
    {
        p = p.Replace("|DataDirectory|", AppDomain.CurrentDomain.BaseDirectory).Replace('\\', '/');
        while (p.Contains("//")) p = p.Replace("//", "/");
        return p;
    }

    /// <summary>The Data Source of a Jet connection string, as a path.</summary>
    internal static string DataSource(string connect)
    {
        var b = new System.Data.Common.DbConnectionStringBuilder { ConnectionString = connect };
        return FilePath(b["Data Source"].ToString());
    }

    /// <summary>Opens an existing .mdb with its system tables and its linked files attached.</summary>
    internal static SqliteConnection Open(string path, bool create = false)
    {
        path = FilePath(path);
        var c = new SqliteConnection("Data Source=" + path + (create ? "" : ";FailIfMissing=True"));
        c.Open();
        Exec(c, "CREATE TABLE IF NOT EXISTS MSysLinks (Name TEXT PRIMARY KEY, Connect TEXT, SourceTableName TEXT);"
              + "CREATE TABLE IF NOT EXISTS MSysQueries (Name TEXT PRIMARY KEY, SQL TEXT)");
        int n = 0;
        foreach (object[] r in Rows(c, "SELECT DISTINCT Connect FROM MSysLinks"))
        {
            string file = LinkFile((string)r[0]);
            if (!File.Exists(file)) continue;   // as Jet, a broken link fails only when its table is used
            Exec(c, "ATTACH DATABASE @p0 AS L" + n++, file);
        }
        return c;
    }

    internal static string LinkFile(string connect)
    {
        return FilePath(connect.Substring(connect.IndexOf("DATABASE=", StringComparison.OrdinalIgnoreCase) + 9));
    }

    /// <summary>Writes a compacted copy of a file to a new file.</summary>
    internal static void Compact(string src, string dst)
    {
        dst = FilePath(dst);
        if (File.Exists(dst)) throw new IOException("Database already exists: " + dst);
        using (var c = new SqliteConnection("Data Source=" + FilePath(src) + ";FailIfMissing=True"))
        {
            c.Open();
            Exec(c, "VACUUM INTO @p0", dst);
        }
    }

    /// <summary>SQLite column type for a DAO or ADOX field type, read back as Jet's type.</summary>
    internal static string SqlType(object type, int size)
    {
        switch (type.ToString())
        {
            case "dbBoolean": return "BIT NOT NULL DEFAULT 0";
            case "adInteger": return "INT";
            // Every type other than dbBoolean and adInteger becomes VARCHAR of the given size, so
            // date, memo and number fields are not told apart here as Jet tells them apart.
            default: return "VARCHAR(" + size + ")";
        }
    }

    internal static int Exec(SqliteConnection c, string sql, params object[] args)
    {
        using (var cmd = Bind(new SqliteCommand(sql, c), args)) return cmd.ExecuteNonQuery();
    }

    internal static List<object[]> Rows(SqliteConnection c, string sql, params object[] args)
    {
        var list = new List<object[]>();
        using (var cmd = Bind(new SqliteCommand(sql, c), args))
        using (var r = cmd.ExecuteReader())
            while (r.Read()) { var row = new object[r.FieldCount]; r.GetValues(row); list.Add(row); }
        return list;
    }

    /// <summary>A command for Jet SQL on an open .mdb; ? placeholders take the values by position.</summary>
    internal static SqliteCommand Command(SqliteConnection c, string jetSql, IList<object> values)
    {
        var names = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        foreach (object[] db in Rows(c, "PRAGMA database_list"))
            foreach (object[] r in Rows(c, "SELECT m.name, p.name FROM [" + db[1] + "].sqlite_master m, pragma_table_info(m.name, '" + db[1] + "') p WHERE m.type = 'table'"))
            {
                names[Fold((string)r[0])] = (string)r[0];
                names[Fold((string)r[1])] = (string)r[1];
            }
        var queries = Rows(c, "SELECT Name, SQL FROM main.MSysQueries").ToDictionary(r => Fold((string)r[0]), r => (string)r[1], StringComparer.OrdinalIgnoreCase);
        int n = 0;
        return Bind(new SqliteCommand(Translate(jetSql, names, queries, ref n), c), values.ToArray());
    }

    static SqliteCommand Bind(SqliteCommand cmd, object[] args)
    {
        for (int i = 0; i < args.Length; i++)
        {
            object v = args[i] is DateTime ? ((DateTime)args[i]).ToString(DateFmt, CultureInfo.InvariantCulture) : args[i];
            cmd.Parameters.Add(new SqliteParameter("@p" + i, v ?? DBNull.Value));
        }
        return cmd;
    }

    /// <summary>Names as Japanese Jet matches them: full-width letters and digits as ASCII.</summary>
    static string Fold(string s)
    {
        var sb = new StringBuilder(s);
        for (int i = 0; i < sb.Length; i++)
            if (char.IsLetterOrDigit(sb[i]) && sb[i] >= '\uFF10' && sb[i] <= '\uFF5A') sb[i] = (char)(sb[i] - 0xFEE0);
        return sb.ToString();
    }

    static bool IsName(string t) { return t[0] == '[' || char.IsLetter(t[0]) || t[0] == '_'; }

    static string Bare(string t) { return t[0] == '[' ? t.Substring(1, t.Length - 2) : t; }

    static List<string> Tokens(string sql) { return Tok.Matches(sql).Cast<Match>().Select(m => m.Value).ToList(); }

    static int Skip(List<string> t, int i, int step)
    {
        for (i += step; i >= 0 && i < t.Count && string.IsNullOrWhiteSpace(t[i]); i += step) { }
        return i;
    }

    /// <summary>Jet SQL as SQLite SQL.</summary>
    static string Translate(string sql, Dictionary<string, string> names, Dictionary<string, string> queries, ref int n)
    {
        List<string> t = Tokens(InlineAliases(sql));
        for (int i = 0; i < t.Count; i++)
        {
            string s = t[i];
            string prev = i > 0 ? t[i - 1] : "", next = i + 1 < t.Count ? t[i + 1] : "";
            if (s[0] == '#' && s.Length > 1)
                t[i] = "'" + DateTime.Parse(s.Trim('#'), CultureInfo.CurrentCulture).ToString(DateFmt, CultureInfo.InvariantCulture) + "'";
            else if (s == "&") t[i] = "||";
            else if (s == "/") t[i] = "*1.0/";
            else if (s == "?") t[i] = "@p" + n++;
            else if (s.Equals("IsNull", StringComparison.OrdinalIgnoreCase) && next == "(") t[i] = "JetIsNull";   // ISNULL is an SQLite operator
            else if (s == "*" && Skip(t, i, -1) >= 0 && t[Skip(t, i, -1)].Equals("DELETE", StringComparison.OrdinalIgnoreCase)) t[i] = "";
            else if (IsName(s))
            {
                string q;
                if (prev != "." && next != "." && queries.TryGetValue(Fold(Bare(s)), out q))
                    t[i] = "(" + Translate(q.Trim().TrimEnd(';'), names, queries, ref n) + ") AS [" + Bare(s) + "]";
                else if (s[0] == '[')
                    t[i] = string.Join(".", Bare(s).Split('.').Select(p => "[" + Real(p, names) + "]"));
                else
                    t[i] = Real(s, names);
            }
        }
        return string.Concat(t);
    }

    static string Real(string name, Dictionary<string, string> names)
    {
        string r;
        return names.TryGetValue(Fold(name), out r) ? r : name;
    }

    /// <summary>Jet lets a select item use an alias defined in the same list: put the aliased expression in its place.</summary>
    static string InlineAliases(string sql)
    {
        List<string> t = Tokens(sql);
        int start = Skip(t, -1, 1);
        if (start >= t.Count || !t[start].Equals("SELECT", StringComparison.OrdinalIgnoreCase)) return sql;
        var items = new List<int[]>();   // first token, AS token (or end), end
        int depth = 0, from = start + 1;
        for (int i = start + 1; i <= t.Count; i++)
        {
            bool end = i == t.Count || depth == 0 && t[i].Equals("FROM", StringComparison.OrdinalIgnoreCase);
            if (end || depth == 0 && t[i] == ",")
            {
                int last = Skip(t, i, -1), asTok = Skip(t, last, -1);
                bool aliased = last > from && IsName(t[last]) && t[asTok].Equals("AS", StringComparison.OrdinalIgnoreCase);
                items.Add(new[] { from, aliased ? asTok : i, i });
                from = i + 1;
                if (end) break;
            }
            else if (t[i] == "(") depth++;
            else if (t[i] == ")") depth--;
        }
        var alias = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);
        for (int k = 0; k < items.Count; k++)
            if (items[k][1] != items[k][2]) alias[Fold(Bare(t[Skip(t, items[k][2], -1)]))] = k;
        if (alias.Count == 0) return sql;
        var done = new string[items.Count];
        Func<int, string> expr = null;
        expr = k =>
        {
            if (done[k] != null) return done[k];
            // A reference to itself, or back round a cycle of aliases, is left as written here,
            // where Jet refuses such a query with a circular-reference error for the alias.
            done[k] = "";   // a reference to itself stays as written
            var sb = new StringBuilder();
            for (int i = items[k][0]; i < items[k][1]; i++)
            {
                int j;
                bool bare = IsName(t[i]) && (i == 0 || t[i - 1] != ".") && (i + 1 == t.Count || t[i + 1] != ".");
                sb.Append(bare && alias.TryGetValue(Fold(Bare(t[i])), out j) && j != k && done[j] != "" ? "(" + expr(j) + ")" : t[i]);
            }
            return done[k] = sb.ToString();
        };
        var result = new StringBuilder(string.Concat(t.Take(start + 1)));
        for (int k = 0; k < items.Count; k++)
            result.Append(expr(k)).Append(string.Concat(t.Skip(items[k][1]).Take(items[k][2] - items[k][1]))).Append(k + 1 < items.Count ? "," : "");
        return result.Append(string.Concat(t.Skip(items[items.Count - 1][2]))).ToString();
    }

    internal static object Format(object v, string fmt)
    {
        if (v is DBNull) return "";
        double d;
        DateTime dt;
        if (!(v is string)) return Convert.ToDouble(v).ToString(fmt, CultureInfo.InvariantCulture);
        if (DateTime.TryParseExact((string)v, DateFmt, CultureInfo.InvariantCulture, DateTimeStyles.None, out dt))
            return dt.ToString(Regex.Replace(fmt, "(?<![hH]:?m*)m+", m => m.Value.ToUpper()).Replace('n', 'm'), CultureInfo.InvariantCulture);
        return double.TryParse((string)v, NumberStyles.Any, CultureInfo.InvariantCulture, out d) ? d.ToString(fmt, CultureInfo.InvariantCulture) : v;
    }

    internal static object DatePart(object v, Func<DateTime, int> part)
    {
        return v is DBNull ? v : (object)part(DateTime.Parse(v.ToString(), CultureInfo.InvariantCulture));
    }
}

[SqliteFunction(Name = "Format", Arguments = 2, FuncType = FunctionType.Scalar)]
class JetFormat : SqliteFunction { public override object Invoke(object[] a) { return JetSql.Format(a[0], a[1].ToString()); } }

[SqliteFunction(Name = "CInt", Arguments = 1, FuncType = FunctionType.Scalar)]
class JetCInt : SqliteFunction
{
    public override object Invoke(object[] a)
    {
        // Rounding is to even as in Jet, but a value past the 16-bit Integer range comes back here
        // as a long, where Jet's CInt raises an overflow error.
        return a[0] is DBNull ? a[0] : (object)(long)Math.Round(Convert.ToDouble(a[0], CultureInfo.InvariantCulture), MidpointRounding.ToEven);
    }
}

[SqliteFunction(Name = "JetIsNull", Arguments = 1, FuncType = FunctionType.Scalar)]
class JetIsNull : SqliteFunction { public override object Invoke(object[] a) { return a[0] is DBNull ? 1 : 0; } }

[SqliteFunction(Name = "Month", Arguments = 1, FuncType = FunctionType.Scalar)]
class JetMonth : SqliteFunction { public override object Invoke(object[] a) { return JetSql.DatePart(a[0], d => d.Month); } }

[SqliteFunction(Name = "Year", Arguments = 1, FuncType = FunctionType.Scalar)]
class JetYear : SqliteFunction { public override object Invoke(object[] a) { return JetSql.DatePart(a[0], d => d.Year); } }
