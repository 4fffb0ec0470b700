// This is a plain stand-in for SQL Server, used because SQL Server cannot be had here.
// Engine: the SQLite database behind it, the T-SQL column types, the functions T-SQL has, and statement execution.
using System.Data;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;

enum K { TinyInt, SmallInt, Int, BigInt, Bit, Decimal, Money, Float, Real, DateTime, NVarChar, NVarCharMax }

sealed record TType(K Kind, byte Prec = 0, byte Scale = 0)
{
    public bool IsString => Kind is K.NVarChar or K.NVarCharMax;

    public static TType Parse(string decl)
    {
        string d = decl.Trim().ToLowerInvariant(), name = d, arg = "";
        int p = d.IndexOf('(');
        if (p >= 0) { name = d[..p].Trim(); arg = d[(p + 1)..].TrimEnd(')', ' '); }
        var a = arg.Split(',', StringSplitOptions.TrimEntries);
        int Num(int i, int def) => i < a.Length && int.TryParse(a[i], out var v) ? v : def;
        return name switch
        {
            "int" or "integer" => new(K.Int),
            "bigint" => new(K.BigInt),
            "smallint" => new(K.SmallInt),
            "tinyint" => new(K.TinyInt),
            "bit" => new(K.Bit),
            "decimal" or "numeric" or "dec" => new(K.Decimal, (byte)Math.Clamp(Num(0, 18), 1, 38), (byte)Math.Clamp(Num(1, 0), 0, 38)),
            "money" or "smallmoney" => new(K.Money),
            "float" => new(K.Float),
            "real" => new(K.Real),
            "datetime" or "smalldatetime" or "date" or "datetime2" or "datetimeoffset" => new(K.DateTime),
            "text" or "ntext" or "xml" or "image" => new(K.NVarCharMax),
            _ => arg == "max" || Num(0, 1) > 4000 ? new(K.NVarCharMax) : new(K.NVarChar),
        };
    }
}

sealed record Col(string Name, TType Type);

sealed class Result
{
    public List<Col> Cols; public List<object[]> Rows;
    public int Count; public bool HasCount; public byte Cmd; public string Error;
}

sealed class Session { public long? LastId; public bool InTran; }

/// <summary>The T-SQL declared type of each table column: table → column → type.</summary>
sealed class Schema
{
    readonly Dictionary<string, Dictionary<string, TType>> tables = new(StringComparer.OrdinalIgnoreCase);

    public void Add(string table, string col, string type)
    {
        if (!tables.TryGetValue(table, out var m)) tables[table] = m = new(StringComparer.OrdinalIgnoreCase);
        m[col] = TType.Parse(type);
    }
    public bool IsTable(string n) => tables.ContainsKey(n);
    public TType Col(string table, string col) =>
        table != null && col != null && tables.TryGetValue(table, out var m) && m.TryGetValue(col, out var t) ? t : null;
    public TType Find(string col, IEnumerable<string> prefer)
    {
        foreach (var p in prefer) { var t = Col(p, col); if (t != null) return t; }
        foreach (var m in tables.Values) if (m.TryGetValue(col, out var t)) return t;
        return null;
    }
}

static class Dates
{
    public static readonly DateTime Base = new(1900, 1, 1);
    static readonly string[] Formats = { "yyyy-MM-dd HH:mm:ss.fff", "yyyy-MM-dd HH:mm:ss", "yyyy-MM-dd", "yyyyMMdd", "yyyyMMdd HH:mm:ss", "yyyy-MM-ddTHH:mm:ss.fff", "d.M.yyyy H:mm:ss", "d.M.yyyy" };

    public static string Fmt(DateTime d) => d.ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture);

    public static bool TryParse(string s, out DateTime d)
    {
        s = s.Trim();
        if (s.Length < 6 || !char.IsAsciiDigit(s[0]) && !char.IsLetter(s[0])) { d = default; return false; }
        return DateTime.TryParseExact(s, Formats, CultureInfo.InvariantCulture, DateTimeStyles.AllowWhiteSpaces, out d)
            || DateTime.TryParse(s, CultureInfo.InvariantCulture, DateTimeStyles.AllowWhiteSpaces, out d);
    }

    public static DateTime? Get(object v) => v switch
    {
        null or DBNull => null,
        long l => Base.AddDays(l),
        double x => Base.AddDays(x),
        DateTime t => t,
        string s => TryParse(s, out var d) ? d : throw new FormatException("Conversion failed when converting date and/or time from character string."),
        _ => throw new FormatException("Conversion failed when converting to datetime."),
    };

    public static string Part(string p) => p.ToLowerInvariant() switch
    {
        "year" or "yy" or "yyyy" => "y",
        "quarter" or "qq" or "q" => "q",
        "month" or "mm" or "m" => "m",
        "dayofyear" or "dy" or "y" => "dy",
        "day" or "dd" or "d" => "d",
        "week" or "wk" or "ww" => "w",
        "weekday" or "dw" => "dw",
        "hour" or "hh" => "h",
        "minute" or "mi" or "n" => "n",
        "second" or "ss" or "s" => "s",
        "millisecond" or "ms" => "ms",
        _ => throw new Exception("'" + p + "' is not a recognized datepart option."),
    };

    public static DateTime Add(string part, long n, DateTime d) => Part(part) switch
    {
        "y" => d.AddYears((int)n), "q" => d.AddMonths(3 * (int)n), "m" => d.AddMonths((int)n),
        "w" => d.AddDays(7 * n), "h" => d.AddHours(n), "n" => d.AddMinutes(n), "s" => d.AddSeconds(n),
        "ms" => d.AddMilliseconds(n), _ => d.AddDays(n),
    };

    public static long Diff(string part, DateTime a, DateTime b)
    {
        static long Units(DateTime x, long per) => x.Ticks / per;
        return Part(part) switch
        {
            "y" => b.Year - a.Year,
            "q" => (b.Year * 4 + (b.Month - 1) / 3) - (a.Year * 4 + (a.Month - 1) / 3),
            "m" => (b.Year * 12 + b.Month) - (a.Year * 12 + a.Month),
            "w" => (long)Math.Floor((b.Date - new DateTime(1899, 12, 31)).TotalDays / 7) - (long)Math.Floor((a.Date - new DateTime(1899, 12, 31)).TotalDays / 7),
            "h" => Units(b, TimeSpan.TicksPerHour) - Units(a, TimeSpan.TicksPerHour),
            "n" => Units(b, TimeSpan.TicksPerMinute) - Units(a, TimeSpan.TicksPerMinute),
            "s" => Units(b, TimeSpan.TicksPerSecond) - Units(a, TimeSpan.TicksPerSecond),
            "ms" => Units(b, TimeSpan.TicksPerMillisecond) - Units(a, TimeSpan.TicksPerMillisecond),
            _ => (b.Date - a.Date).Days,
        };
    }

    public static long PartOf(string part, DateTime d) => Part(part) switch
    {
        "y" => d.Year, "q" => (d.Month - 1) / 3 + 1, "m" => d.Month, "dy" => d.DayOfYear, "dw" => (int)d.DayOfWeek + 1,
        "w" => (d.DayOfYear + (int)new DateTime(d.Year, 1, 1).DayOfWeek - 1) / 7 + 1,
        "h" => d.Hour, "n" => d.Minute, "s" => d.Second, "ms" => d.Millisecond, _ => d.Day,
    };
}

/// <summary>Value conversions shared by the functions and the result writer.</summary>
static class Conv
{
    static readonly CultureInfo Inv = CultureInfo.InvariantCulture;
    public static bool IsNull(object v) => v == null || v is DBNull;

    public static string Str(object v) => v switch
    {
        null or DBNull => null,
        string s => s,
        double d => d.ToString("R", Inv),
        byte[] b => Encoding.UTF8.GetString(b),
        IFormattable f => f.ToString(null, Inv),
        _ => v.ToString(),
    };

    public static long Long(object v) => v switch
    {
        long l => l,
        double d => (long)Math.Truncate(d),
        bool b => b ? 1 : 0,
        decimal m => (long)Math.Truncate(m),
        string s when long.TryParse(s.Trim(), NumberStyles.Integer, Inv, out var l) => l,
        string s when double.TryParse(s.Trim(), NumberStyles.Float, Inv, out var d) => (long)Math.Truncate(d),
        _ => throw new FormatException("Conversion failed when converting the value '" + Str(v) + "' to data type int."),
    };

    public static double Double(object v) => v switch
    {
        double d => d,
        long l => l,
        decimal m => (double)m,
        bool b => b ? 1 : 0,
        string s when double.TryParse(s.Trim(), NumberStyles.Float, Inv, out var d) => d,
        _ => throw new FormatException("Error converting data type nvarchar to float: '" + Str(v) + "'."),
    };

    public static decimal Dec(object v) => v switch
    {
        decimal m => m,
        long l => l,
        double d => (decimal)d,
        bool b => b ? 1 : 0,
        string s when decimal.TryParse(s.Trim(), NumberStyles.Float, Inv, out var m) => m,
        _ => throw new FormatException("Error converting data type nvarchar to numeric: '" + Str(v) + "'."),
    };

    /// <summary>CONVERT(type, value [, style]) as T-SQL does it, giving SQLite storage values.</summary>
    public static object Convert(string type, object v, object style)
    {
        if (IsNull(v)) return DBNull.Value;
        var t = TType.Parse(type);
        switch (t.Kind)
        {
            case K.TinyInt: case K.SmallInt: case K.Int: case K.BigInt: return Long(v);
            case K.Bit: return Long(v) != 0 ? 1L : 0L;
            case K.Float: case K.Real: return Double(v);
            case K.Money: return (double)Math.Round(Dec(v), 4, MidpointRounding.AwayFromZero);
            // Money and decimal results are stored as double after rounding, so they keep only
            // about 15 significant digits, unlike SQL Server, which holds them exactly.
            case K.Decimal: return (double)Math.Round(Dec(v), t.Scale, MidpointRounding.AwayFromZero);
            case K.DateTime:
                { var d = Dates.Get(v).Value; return Dates.Fmt(type.Trim().Equals("date", StringComparison.OrdinalIgnoreCase) ? d.Date : d); }
        }
        string s = Str(v);
        if (!IsNull(style) && v is string && Dates.TryParse(s, out var dt))
        {
            string f = Long(style) switch
            {
                120 or 20 => "yyyy-MM-dd HH:mm:ss", 121 or 21 => "yyyy-MM-dd HH:mm:ss.fff", 23 => "yyyy-MM-dd",
                111 => "yyyy/MM/dd", 112 => "yyyyMMdd", 102 => "yyyy.MM.dd", 108 => "HH:mm:ss",
                101 => "MM/dd/yyyy", 103 => "dd/MM/yyyy", _ => "yyyy-MM-dd HH:mm:ss.fff",
            };
            s = dt.ToString(f, Inv);
        }
        var m = Regex.Match(type, @"\(\s*(\d+)\s*\)");
        if (m.Success && int.TryParse(m.Groups[1].Value, out int n) && s.Length > n) s = s[..n];
        return s;
    }

    /// <summary>STR(x [, length [, decimals]]): right-justified, '*' when it does not fit.</summary>
    public static object StrFn(object[] a)
    {
        if (a.Length == 0 || IsNull(a[0])) return DBNull.Value;
        int len = a.Length > 1 ? (int)Long(a[1]) : 10, dec = a.Length > 2 ? (int)Long(a[2]) : 0;
        string s = Math.Round(Double(a[0]), Math.Clamp(dec, 0, 15), MidpointRounding.AwayFromZero).ToString("F" + Math.Clamp(dec, 0, 15), Inv);
        return s.Length > len ? new string('*', len) : s.PadLeft(len);
    }
}

sealed class Engine
{
    public readonly object Lock = new();
    readonly SqliteConnection db;
    readonly Schema schema = new();
    readonly Translator tr;
    static readonly Dictionary<string, object> NoParams = new();
    string lastSql;

    Engine(string path)
    {
        db = new SqliteConnection(new SqliteConnectionStringBuilder { DataSource = path, Pooling = false }.ToString());
        db.Open();
        RegisterFunctions(db);
        tr = new Translator(schema);
    }

    public static Engine Open(string path, List<string> schemaFiles)
    {
        bool exists = File.Exists(path);
        var e = new Engine(path);
        try
        {
            e.Exec("CREATE TABLE IF NOT EXISTS __tsql_columns (tbl TEXT COLLATE NOCASE, col TEXT COLLATE NOCASE, type TEXT, PRIMARY KEY (tbl, col))");
            if (!exists)
            {
                e.Exec("BEGIN");
                foreach (var f in schemaFiles) e.RunFile(f);
                e.Exec("COMMIT");
            }
            else
            {
                using var cmd = e.db.CreateCommand();
                cmd.CommandText = "SELECT tbl, col, type FROM __tsql_columns";
                using var rd = cmd.ExecuteReader();
                while (rd.Read()) e.schema.Add(rd.GetString(0), rd.GetString(1), rd.GetString(2));
            }
        }
        catch
        {
            e.db.Close();
            if (!exists) File.Delete(path);
            throw;
        }
        return e;
    }

    void RunFile(string file)
    {
        var s = new Session();
        foreach (var batch in Regex.Split(File.ReadAllText(file), @"^[ \t]*GO[ \t]*;?[ \t]*\r?$", RegexOptions.Multiline | RegexOptions.IgnoreCase))
            foreach (var st in Lexer.Statements(Lexer.Lex(batch)))
            {
                try { ExecOne(st, NoParams, s); }
                catch (Exception ex) { throw new Exception(Path.GetFileName(file) + ": " + ex.Message + "\n  in: " + Lexer.Emit(st)); }
            }
    }

    void Exec(string sql, params (string, object)[] prms)
    {
        using var cmd = db.CreateCommand();
        cmd.CommandText = sql;
        foreach (var (n, v) in prms) cmd.Parameters.AddWithValue(n, v);
        cmd.ExecuteNonQuery();
    }

    static void RegisterFunctions(SqliteConnection c)
    {
        c.CreateFunction<object>("getdate", () => Dates.Fmt(DateTime.Now), false);
        c.CreateFunction<object>("getutcdate", () => Dates.Fmt(DateTime.UtcNow), false);
        c.CreateFunction<object>("newid", () => Guid.NewGuid().ToString().ToUpperInvariant(), false);
        // (an empty string stored in a datetime column is 1900-01-01, as SQL Server converts it)
        c.CreateFunction<object, object>("t_normdt", v => v is string s && Dates.TryParse(s, out var d) ? Dates.Fmt(d) : v is string e && e.Trim().Length == 0 ? Dates.Fmt(Dates.Base) : v is long or double ? Dates.Fmt(Dates.Get(v).Value) : v, true);
        c.CreateFunction<object, object>("len", v => Conv.IsNull(v) ? DBNull.Value : (long)Conv.Str(v).TrimEnd(' ').Length, true);
        c.CreateFunction<object, object>("datalength", v => v switch
        {
            null or DBNull => DBNull.Value, string s => 2L * s.Length, byte[] b => (long)b.Length,
            long l => l is >= int.MinValue and <= int.MaxValue ? 4L : 8L, _ => 8L,
        }, true);
        c.CreateFunction<object>("charindex", (object[] a) =>
        {
            if (a.Length < 2 || Conv.IsNull(a[0]) || Conv.IsNull(a[1])) return DBNull.Value;
            string hay = Conv.Str(a[1]); int start = a.Length > 2 && !Conv.IsNull(a[2]) ? Math.Max(0, (int)Conv.Long(a[2]) - 1) : 0;
            return start > hay.Length ? 0L : (long)(hay.IndexOf(Conv.Str(a[0]), start, StringComparison.OrdinalIgnoreCase) + 1);
        }, true);
        c.CreateFunction<object>("str", (object[] a) => Conv.StrFn(a), true);
        c.CreateFunction<object, object, object>("t_left", (s, n) => Conv.IsNull(s) || Conv.IsNull(n) ? DBNull.Value : Conv.Str(s)[..(int)Math.Clamp(Conv.Long(n), 0, Conv.Str(s).Length)], true);
        c.CreateFunction<object, object, object>("t_right", (s, n) =>
        {
            if (Conv.IsNull(s) || Conv.IsNull(n)) return DBNull.Value;
            string x = Conv.Str(s); return x[(x.Length - (int)Math.Clamp(Conv.Long(n), 0, x.Length))..];
        }, true);
        c.CreateFunction<object, object, object, object>("datediff", (p, a, b) =>
            Conv.IsNull(a) || Conv.IsNull(b) ? DBNull.Value : Dates.Diff(Conv.Str(p), Dates.Get(a).Value, Dates.Get(b).Value), true);
        c.CreateFunction<object, object, object, object>("dateadd", (p, n, d) =>
            Conv.IsNull(n) || Conv.IsNull(d) ? DBNull.Value : Dates.Fmt(Dates.Add(Conv.Str(p), Conv.Long(n), Dates.Get(d).Value)), true);
        c.CreateFunction<object, object, object>("datepart", (p, d) => Conv.IsNull(d) ? DBNull.Value : Dates.PartOf(Conv.Str(p), Dates.Get(d).Value), true);
        c.CreateFunction<object, object>("year", d => Conv.IsNull(d) ? DBNull.Value : (long)Dates.Get(d).Value.Year, true);
        c.CreateFunction<object, object>("month", d => Conv.IsNull(d) ? DBNull.Value : (long)Dates.Get(d).Value.Month, true);
        c.CreateFunction<object, object>("day", d => Conv.IsNull(d) ? DBNull.Value : (long)Dates.Get(d).Value.Day, true);
        c.CreateFunction<object>("t_convert", (object[] a) => Conv.Convert(Conv.Str(a[0]), a[1], a.Length > 2 ? a[2] : null), true);
    }

    static object Bind(object v) => v switch
    {
        null => DBNull.Value,
        bool b => b ? 1L : 0L,
        decimal m => (double)m,
        DateTime d => Dates.Fmt(d),
        _ => v,
    };

    static string ErrorText(Exception e) => e is SqliteException ? Regex.Replace(e.Message, @"^SQLite Error \d+: '(.*)'\.$", "$1", RegexOptions.Singleline) : e.Message;

    /// <summary>Runs one batch for a session; a failing statement ends the batch with an error result.</summary>
    public List<Result> Execute(string sql, IDictionary<string, object> prms, Session s)
    {
        var res = new List<Result>();
        // One lock and one SQLite connection serve every session, so statements run one at a time
        // and a transaction begun by one session also takes in the statements of the others until
        // it ends, unlike SQL Server, where each connection has its own transaction.
        lock (Lock)
        {
            try
            {
                lastSql = sql;
                if (sql == null) throw new Exception("The statement text is missing.");
                foreach (var st in Lexer.Statements(Lexer.Lex(sql)))
                {
                    var r = ExecOne(st, prms, s);
                    if (r != null) res.Add(r);
                }
            }
            catch (Exception e)
            {
                res.Add(new Result { Error = ErrorText(e) });
                Console.Error.WriteLine("error: " + ErrorText(e) + "\n  statement: " + lastSql);
            }
        }
        return res;
    }

    public void Transaction(Session s, string what)
    {
        lock (Lock)
        {
            // A BEGIN while a transaction is open is ignored and the first COMMIT or ROLLBACK ends
            // it, unlike SQL Server, where BEGIN TRANSACTION nests and only the outermost COMMIT
            // commits.
            if (what == "BEGIN" && s.InTran) return;
            if (what != "BEGIN" && !s.InTran) return;
            Exec(what);
            s.InTran = what == "BEGIN";
        }
    }

    public void EndSession(Session s)
    {
        if (!s.InTran) return;
        try { Transaction(s, "ROLLBACK"); } catch { }
    }

    Result ExecOne(List<Tok> src, IDictionary<string, object> prms, Session s)
    {
        var t = Translator.DropDbo(src);
        if (t.Count == 0) return null;
        string kw = t[0].T == TT.Word ? t[0].V.ToLowerInvariant() : "";
        switch (kw)
        {
            // SET, USE and PRINT succeed without effect here, while SQL Server would change
            // session options, switch database or send a message.
            case "set": case "use": case "print": return null;
            case "backup": Backup(t, prms); return null;
            case "truncate":
                if (t.Count < 3 || !t[1].Is("table")) break;
                Exec("DELETE FROM " + new Tok(TT.Quoted, t[2].V).Text);
                Exec("DELETE FROM sqlite_sequence WHERE name = @t", ("@t", t[2].V));
                return null;
            case "create":
                if (t.Count > 2 && t[1].Is("table")) { CreateTable(t); return null; }
                if (t.Count > 4 && t[1].Is("view") && t[3].Is("as"))
                { Exec("CREATE VIEW " + new Tok(TT.Quoted, t[2].V).Text + " AS " + tr.Dml(t.GetRange(4, t.Count - 4), null, NoParams)); return null; }
                if (t.Any(x => x.Is("index"))) { Exec(Translator.CreateIndex(t)); return null; }
                break;
            case "begin": case "commit": case "rollback":
                if (t.Count <= 2) { Exec(kw == "begin" ? "BEGIN" : kw.ToUpperInvariant()); return null; }
                break;
        }
        lastSql = Lexer.Emit(t);
        string sql = lastSql = tr.Dml(t, s.LastId, prms);
        using var cmd = db.CreateCommand();
        cmd.CommandText = sql;
        foreach (var p in prms) cmd.Parameters.AddWithValue(p.Key, Bind(p.Value));
        using var rd = cmd.ExecuteReader();
        if (rd.FieldCount == 0)
        {
            rd.Close();
            int n = rd.RecordsAffected;
            if (kw == "insert" && n > 0)
            {
                using var c2 = db.CreateCommand(); c2.CommandText = "SELECT last_insert_rowid()";
                s.LastId = (long)c2.ExecuteScalar();
            }
            byte cmdType = kw switch { "insert" => 0xC3, "delete" => 0xC4, "update" => 0xC5, _ => 0 };
            return new Result { Count = Math.Max(n, 0), HasCount = cmdType != 0, Cmd = cmdType };
        }
        var sch = rd.GetSchemaTable();
        var rows = new List<object[]>();
        while (rd.Read()) { var v = new object[rd.FieldCount]; rd.GetValues(v); rows.Add(v); }
        return new Result { Cols = TypeColumns(t, prms, rd, sch, rows), Rows = rows, Count = rows.Count, HasCount = true, Cmd = 0xC1 };
    }

    List<Col> TypeColumns(List<Tok> t, IDictionary<string, object> prms, SqliteDataReader rd, DataTable sch, List<object[]> rows)
    {
        int n = rd.FieldCount;
        var items = Translator.SelectItems(t);
        var byCol = new SelectItem[n];
        if (items != null)
        {
            int first = items.FindIndex(x => x.Star), last = items.FindLastIndex(x => x.Star);
            if (first < 0) { if (items.Count == n) items.CopyTo(byCol); }
            else
            {
                for (int i = 0; i < first && i < n; i++) byCol[i] = items[i];
                for (int k = items.Count - 1, i = n - 1; k > last && i >= 0; k--, i--) byCol[i] = items[k];
            }
        }
        var tables = tr.Tables(t);
        var cols = new List<Col>(n);
        for (int i = 0; i < n; i++)
        {
            var it = byCol[i];
            string bt = sch.Rows[i]["BaseTableName"] as string, bc = sch.Rows[i]["BaseColumnName"] as string;
            // A result column's type comes from the declared table column, else from the select
            // expression, else from the returned values, so an expression whose rows are all NULL
            // is reported as nvarchar, whereas SQL Server derives the type from the query alone.
            TType ty = schema.Col(bt, bc) ?? (it != null && it.Expr != null ? tr.Infer(it.Expr, tables, prms) : null) ?? ByValue(rows, i);
            if (ty.Kind == K.NVarChar && rows.Any(r => r[i] is string s && s.Length > 4000 || r[i] is byte[] b && b.Length > 4000)) ty = new TType(K.NVarCharMax);
            string name = it != null ? (it.Alias ?? it.ColName ?? "") : rd.GetName(i);
            if (it == null && string.IsNullOrEmpty(bc) && !Regex.IsMatch(name, @"^[\w#$]+$")) name = "";
            cols.Add(new Col(name, ty));
        }
        return cols;
    }

    static TType ByValue(List<object[]> rows, int i)
    {
        bool str = false, dbl = false, lng = false, big = false;
        foreach (var r in rows)
            switch (r[i])
            {
                case string or byte[]: str = true; break;
                case double: dbl = true; break;
                case long l: lng = true; if (l is > int.MaxValue or < int.MinValue) big = true; break;
            }
        if (str) return new TType(K.NVarChar);
        if (dbl) return new TType(K.Float);
        if (lng) return new TType(big ? K.BigInt : K.Int);
        return new TType(K.NVarChar);
    }

    void CreateTable(List<Tok> t)
    {
        var d = tr.CreateTable(t);
        Exec(d.Sql);
        foreach (var (col, type) in d.Cols)
        {
            Exec("INSERT OR REPLACE INTO __tsql_columns (tbl, col, type) VALUES (@t, @c, @y)", ("@t", d.Table), ("@c", col), ("@y", type));
            schema.Add(d.Table, col, type);
            if (TType.Parse(type).Kind != K.DateTime) continue;
            string q(string x) => new Tok(TT.Quoted, x).Text;
            string tb = q(d.Table), c = q(col), body = $" FOR EACH ROW WHEN NEW.{c} IS NOT t_normdt(NEW.{c}) BEGIN UPDATE {tb} SET {c} = t_normdt(NEW.{c}) WHERE rowid = NEW.rowid; END";
            Exec($"CREATE TRIGGER {q("__dt_" + d.Table + "_" + col + "_i")} AFTER INSERT ON {tb}" + body);
            Exec($"CREATE TRIGGER {q("__dt_" + d.Table + "_" + col + "_u")} AFTER UPDATE OF {c} ON {tb}" + body);
        }
        if (d.Seed != 1) Exec("INSERT INTO sqlite_sequence (name, seq) VALUES (@t, @s)", ("@t", d.Table), ("@s", d.Seed - 1));
    }

    /// <summary>BACKUP DATABASE x TO DISK = 'path' | @param [WITH ...]: a copy of the database file.</summary>
    void Backup(List<Tok> t, IDictionary<string, object> prms)
    {
        int i = t.FindIndex(x => x.Is("disk"));
        if (i < 0 || i + 2 >= t.Count) throw new Exception("BACKUP DATABASE needs TO DISK = 'path'.");
        var v = t[i + 2];
        string path = v.T == TT.Str ? v.StrValue : v.T == TT.Param && prms.TryGetValue(v.V, out var o) ? o as string : null;
        if (string.IsNullOrWhiteSpace(path)) throw new Exception("BACKUP DATABASE: no file name given.");
        path = path.Replace('\\', '/');
        if (File.Exists(path)) File.Delete(path);
        // The file written is a copy of the SQLite database, and any WITH options are ignored,
        // unlike SQL Server, which writes its own backup format.
        Exec("VACUUM INTO @p", ("@p", path));
    }
}
