// This is a plain stand-in for SQL Server, used because SQL Server cannot be had here.
// Translator: a token-level rewriter from the T-SQL the site writes to SQLite's dialect.
using System.Text;

enum TT { Word, Quoted, Str, Num, Param, Op, LP, RP, Comma, Semi, Dot }

sealed class Tok
{
    public readonly TT T; public readonly string V; public readonly bool Ws;
    public Tok(TT t, string v, bool ws = true) { T = t; V = v; Ws = ws; }
    public bool Is(string w) => T == TT.Word && string.Equals(V, w, StringComparison.OrdinalIgnoreCase);
    public bool IsName => T == TT.Word || T == TT.Quoted;
    public bool IsOp(string o) => T == TT.Op && V == o;
    public string StrValue => V.Replace("''", "'");
    public string Text => T switch { TT.Quoted => "\"" + V.Replace("\"", "\"\"") + "\"", TT.Str => "'" + V + "'", _ => V };
    public static Tok W(string w) => new Tok(TT.Word, w);
    public static Tok S(string s) => new Tok(TT.Str, s.Replace("'", "''"));
}

static class Lexer
{
    static bool WordChar(char c) => char.IsLetterOrDigit(c) || c == '_' || c == '#' || c == '$';

    public static List<Tok> Lex(string s)
    {
        var l = new List<Tok>(); int i = 0, n = s.Length; bool ws = false;
        while (i < n)
        {
            char c = s[i], d = i + 1 < n ? s[i + 1] : '\0';
            if (char.IsWhiteSpace(c)) { ws = true; i++; continue; }
            if (c == '-' && d == '-') { while (i < n && s[i] != '\n') i++; ws = true; continue; }
            if (c == '/' && d == '*') { int e = s.IndexOf("*/", i + 2, StringComparison.Ordinal); i = e < 0 ? n : e + 2; ws = true; continue; }
            if ((c == 'N' || c == 'n') && d == '\'') { i++; c = '\''; }
            if (c == '\'')
            {
                var sb = new StringBuilder(); i++;
                while (true)
                {
                    if (i >= n) throw new Exception("Unclosed quotation mark after the character string.");
                    if (s[i] == '\'') { if (i + 1 < n && s[i + 1] == '\'') { sb.Append("''"); i += 2; continue; } i++; break; }
                    sb.Append(s[i++]);
                }
                l.Add(new Tok(TT.Str, sb.ToString(), ws));
            }
            else if (c == '[' || c == '"')
            {
                char close = c == '[' ? ']' : '"'; var sb = new StringBuilder(); i++;
                // An unclosed [ or " name makes this loop stop at the end of the text. The token
                // is kept with no error, whereas SQL Server rejects an unclosed quoted name.
                while (i < n && !(s[i] == close && !(i + 1 < n && s[i + 1] == close))) { if (s[i] == close) i++; sb.Append(s[i++]); }
                i++;
                l.Add(new Tok(TT.Quoted, sb.ToString(), ws));
            }
            else if (char.IsAsciiDigit(c) || (c == '.' && char.IsAsciiDigit(d)))
            {
                int st = i;
                if (c == '0' && (d == 'x' || d == 'X')) { i += 2; while (i < n && char.IsAsciiHexDigit(s[i])) i++; }
                else
                {
                    while (i < n && char.IsAsciiDigit(s[i])) i++;
                    if (i < n && s[i] == '.') { i++; while (i < n && char.IsAsciiDigit(s[i])) i++; }
                    if (i + 1 < n && (s[i] == 'e' || s[i] == 'E') && (char.IsAsciiDigit(s[i + 1]) || ((s[i + 1] == '-' || s[i + 1] == '+') && i + 2 < n && char.IsAsciiDigit(s[i + 2]))))
                    { i += 2; while (i < n && char.IsAsciiDigit(s[i])) i++; }
                }
                l.Add(new Tok(TT.Num, s[st..i], ws));
            }
            else if (c == '@')
            {
                int st = i; i++; if (i < n && s[i] == '@') i++;
                while (i < n && WordChar(s[i])) i++;
                l.Add(new Tok(TT.Param, s[st..i].ToLowerInvariant(), ws));
            }
            else if (WordChar(c))
            {
                int st = i; while (i < n && WordChar(s[i])) i++;
                l.Add(new Tok(TT.Word, s[st..i], ws));
            }
            else
            {
                TT t = c switch { '(' => TT.LP, ')' => TT.RP, ',' => TT.Comma, ';' => TT.Semi, '.' => TT.Dot, _ => TT.Op };
                string two = s.Substring(i, Math.Min(2, n - i));
                string v = t == TT.Op && two is "<>" or "!=" or "<=" or ">=" or "||" or "!<" or "!>" ? two : c.ToString();
                i += v.Length;
                l.Add(new Tok(t, v, ws));
            }
            ws = false;
        }
        return l;
    }

    static bool WordLike(Tok t) => t.T is TT.Word or TT.Num or TT.Param or TT.Quoted or TT.Str;

    public static string Emit(IEnumerable<Tok> toks)
    {
        var sb = new StringBuilder(); Tok prev = null;
        foreach (var t in toks)
        {
            if (prev != null && (t.Ws || (WordLike(prev) && WordLike(t)))) sb.Append(' ');
            sb.Append(t.Text); prev = t;
        }
        return sb.ToString();
    }

    public static int Match(List<Tok> t, int lp)
    {
        int depth = 0;
        for (int i = lp; i < t.Count; i++)
        {
            if (t[i].T == TT.LP) depth++;
            else if (t[i].T == TT.RP && --depth == 0) return i;
        }
        throw new Exception("Incorrect syntax: missing ')'.");
    }

    public static int MatchBack(List<Tok> t, int rp)
    {
        int depth = 0;
        for (int i = rp; i >= 0; i--)
        {
            if (t[i].T == TT.RP) depth++;
            else if (t[i].T == TT.LP && --depth == 0) return i;
        }
        return -1;
    }

    /// <summary>Splits a batch into statements: at ';' and where T-SQL starts a new statement without one.</summary>
    public static List<List<Tok>> Statements(List<Tok> t)
    {
        var res = new List<List<Tok>>(); var cur = new List<Tok>(); int depth = 0;
        foreach (var k in t)
        {
            if (depth == 0 && cur.Count > 0 && (k.T == TT.Semi || (k.T == TT.Word && StartsNew(cur, k)))) { res.Add(cur); cur = new List<Tok>(); }
            if (k.T == TT.LP) depth++; else if (k.T == TT.RP) depth--;
            if (k.T != TT.Semi) cur.Add(k);
        }
        if (cur.Count > 0) res.Add(cur);
        return res;
    }

    static bool StartsNew(List<Tok> cur, Tok k)
    {
        string first = cur[0].V.ToLowerInvariant(); var prev = cur[^1];
        if (prev.Is("for") || prev.Is("of") || prev.Is("instead")) return false;
        switch (k.V.ToLowerInvariant())
        {
            case "delete": case "update": return !prev.Is("on");
            case "insert": case "create": case "backup": case "drop": case "alter":
            case "use": case "print": case "truncate": case "declare": case "exec": case "execute":
                return true;
            case "set": return first != "update";
            case "select":
                if (first == "select") return !(prev.Is("union") || prev.Is("all") || prev.Is("except") || prev.Is("intersect"));
                if (first == "create" && cur.Count > 1 && cur[1].Is("view")) return false;
                return first != "insert" || cur.Any(x => x.Is("values"));
            default: return false;
        }
    }

    /// <summary>Splits the range [from, to) at separators lying at parenthesis depth 0.</summary>
    public static List<List<Tok>> Split(List<Tok> t, TT sep, int from = 0, int to = -1)
    {
        if (to < 0) to = t.Count;
        var res = new List<List<Tok>>(); var cur = new List<Tok>(); int depth = 0;
        for (int i = from; i < to; i++)
        {
            var k = t[i];
            if (k.T == TT.LP) depth++; else if (k.T == TT.RP) depth--;
            if (k.T == sep && depth == 0) { res.Add(cur); cur = new List<Tok>(); }
            else cur.Add(k);
        }
        if (cur.Count > 0 || res.Count > 0) res.Add(cur);
        return res;
    }
}

sealed class SelectItem { public bool Star; public string Alias, ColName; public List<Tok> Expr; }

sealed class Translator
{
    readonly Schema schema;
    public Translator(Schema s) { schema = s; }

    static readonly HashSet<string> StringFns = new(StringComparer.OrdinalIgnoreCase)
    { "ltrim", "rtrim", "trim", "str", "substring", "substr", "t_left", "t_right", "replace", "upper", "lower", "newid", "reverse", "space", "replicate", "char", "nchar", "datename" };
    static readonly HashSet<string> Keywords = new(StringComparer.OrdinalIgnoreCase)
    { "select", "where", "and", "or", "not", "then", "else", "when", "case", "return", "in", "like", "on", "set", "values", "by", "is", "between", "as", "from", "having", "top", "limit", "distinct", "all", "exists" };
    static readonly HashSet<string> Cmp = new() { "=", "<", ">", "<=", ">=", "<>", "!=" };

    public static List<Tok> DropDbo(List<Tok> src)
    {
        var t = new List<Tok>(src.Count);
        for (int i = 0; i < src.Count; i++)
        {
            if (src[i].IsName && src[i].V.Equals("dbo", StringComparison.OrdinalIgnoreCase) && i + 1 < src.Count && src[i + 1].T == TT.Dot)
            {
                i++;
                if (t.Count >= 2 && t[^1].T == TT.Dot && t[^2].IsName) t.RemoveRange(t.Count - 2, 2);
                continue;
            }
            t.Add(src[i]);
        }
        return t;
    }

    public List<string> Tables(List<Tok> t) =>
        t.Where(x => x.IsName && schema.IsTable(x.V)).Select(x => x.V).Distinct(StringComparer.OrdinalIgnoreCase).ToList();

    static Tok Ident(long? id, bool ws) => id.HasValue ? new Tok(TT.Num, id.Value.ToString(), ws) : new Tok(TT.Word, "NULL", ws);

    // ---------------------------------------------------------------- DML
    public string Dml(List<Tok> src, long? lastId, IDictionary<string, object> prms)
    {
        var t = new List<Tok>(src);
        var tables = Tables(t);
        for (int i = 0; i < t.Count; i++)
        {
            var k = t[i];
            if (k.T == TT.Param)
            {
                // @@identity and scope_identity() both become the same lastId, although SQL
                // Server's @@IDENTITY also sees identity values made by triggers. @@rowcount
                // becomes SQLite's changes(), which counts only rows changed by the last INSERT,
                // UPDATE or DELETE. SQL Server's @@ROWCOUNT is also set by SELECT and other
                // statements.
                if (k.V == "@@identity") t[i] = Ident(lastId, k.Ws);
                else if (k.V == "@@rowcount") { t.RemoveAt(i); t.InsertRange(i, new[] { new Tok(TT.Word, "changes", k.Ws), new Tok(TT.LP, "(", false), new Tok(TT.RP, ")", false) }); }
                continue;
            }
            if (k.T != TT.Word || i + 1 >= t.Count || t[i + 1].T != TT.LP) continue;
            string w = k.V.ToLowerInvariant();
            int e = Lexer.Match(t, i + 1);
            switch (w)
            {
                case "with":
                    // The hint is removed only when the first word inside with(...) is one of
                    // these five locking hints. Its parentheses go with it, so the hint has no
                    // effect here, unlike in SQL Server.
                    if (i + 2 < e && (t[i + 2].Is("nolock") || t[i + 2].Is("readpast") || t[i + 2].Is("rowlock") || t[i + 2].Is("updlock") || t[i + 2].Is("holdlock")))
                    { t.RemoveRange(i, e - i + 1); i--; }
                    break;
                case "isnull": t[i] = new Tok(TT.Word, "ifnull", k.Ws); break;
                case "left": case "right": t[i] = new Tok(TT.Word, "t_" + w, k.Ws); break;
                case "scope_identity": t.RemoveRange(i, e - i + 1); t.Insert(i, Ident(lastId, k.Ws)); break;
                case "ident_current":
                    {
                        var name = i + 2 < e ? t[i + 2].StrValue : "";
                        t.RemoveRange(i, e - i + 1);
                        t.InsertRange(i, Lexer.Lex("(select seq from sqlite_sequence where name = " + "'" + name.Replace("'", "''") + "')"));
                        break;
                    }
                case "datediff": case "dateadd": case "datepart": case "datename":
                    if (t[i + 2].T == TT.Word) t[i + 2] = new Tok(TT.Str, t[i + 2].V.ToLowerInvariant(), t[i + 2].Ws);
                    break;
                case "convert":
                    {
                        int c = i + 2; int depth = 0;
                        for (; c < e; c++) { if (t[c].T == TT.LP) depth++; else if (t[c].T == TT.RP) depth--; else if (t[c].T == TT.Comma && depth == 0) break; }
                        string ty = string.Concat(t.GetRange(i + 2, c - i - 2).Select(x => x.Text));
                        t.RemoveRange(i + 2, c - i - 2); t.Insert(i + 2, Tok.S(ty.ToLowerInvariant()));
                        t[i] = new Tok(TT.Word, "t_convert", k.Ws);
                        break;
                    }
                case "cast":
                    {
                        int a = -1, depth = 0;
                        for (int c = i + 2; c < e; c++) { if (t[c].T == TT.LP) depth++; else if (t[c].T == TT.RP) depth--; else if (depth == 0 && t[c].Is("as")) a = c; }
                        if (a < 0) break;
                        string ty = string.Concat(t.GetRange(a + 1, e - a - 1).Select(x => x.Text));
                        var expr = t.GetRange(i + 2, a - i - 2);
                        var repl = new List<Tok> { new Tok(TT.Word, "t_convert", k.Ws), new Tok(TT.LP, "(", false), Tok.S(ty.ToLowerInvariant()), new Tok(TT.Comma, ",", false) };
                        repl.AddRange(expr); repl.Add(new Tok(TT.RP, ")", false));
                        t.RemoveRange(i, e - i + 1); t.InsertRange(i, repl);
                        break;
                    }
            }
        }
        Top(t);
        Concat(t, tables, prms);
        DateLiterals(t, tables, prms);
        if (t.Count > 1 && t[0].Is("delete") && !t[1].Is("from")) t.Insert(1, Tok.W("from"));
        if (t.Count > 1 && t[0].Is("insert") && !t[1].Is("into")) t.Insert(1, Tok.W("into"));
        return Lexer.Emit(t);
    }

    /// <summary>select [distinct] top N ... becomes select ... limit N, at the end of that select.</summary>
    static void Top(List<Tok> t)
    {
        for (int i = 1; i < t.Count; i++)
        {
            if (!t[i].Is("top")) continue;
            int s = i - 1; if (t[s].Is("distinct") || t[s].Is("all")) s--;
            if (s < 0 || !t[s].Is("select") || i + 1 >= t.Count) continue;
            List<Tok> n; int end;
            if (t[i + 1].T == TT.LP) { int rp = Lexer.Match(t, i + 1); n = t.GetRange(i + 2, rp - i - 2); end = rp + 1; }
            else { n = new List<Tok> { t[i + 1] }; end = i + 2; }
            t.RemoveRange(i, end - i);
            int depth = 0, j = i;
            for (; j < t.Count; j++)
            {
                if (t[j].T == TT.LP) depth++;
                else if (t[j].T == TT.RP) { if (depth == 0) break; depth--; }
                else if (depth == 0 && (t[j].Is("union") || t[j].Is("except") || t[j].Is("intersect") || t[j].T == TT.Semi)) break;
            }
            var lim = new List<Tok> { Tok.W("limit") };
            lim.AddRange(n.Select((x, q) => q == 0 ? new Tok(x.T, x.V, true) : x));
            t.InsertRange(j, lim);
            i--;
        }
    }

    bool ColIsString(string name, List<string> tables) => schema.Find(name, tables)?.IsString == true;

    static bool ParamIsString(Tok k, IDictionary<string, object> prms) => prms.TryGetValue(k.V, out var v) && v is string;

    bool CallIsString(List<Tok> t, int f, List<string> tables, IDictionary<string, object> prms)
    {
        string fn = t[f].V.ToLowerInvariant();
        if (fn == "t_convert")
            return f + 2 < t.Count && t[f + 2].T == TT.Str && TType.Parse(t[f + 2].StrValue).IsString;
        if (fn is "ifnull" or "coalesce" or "max" or "min")
            return f + 2 < t.Count && FirstIsString(t, f + 2, tables, prms);
        return StringFns.Contains(fn);
    }

    bool FirstIsString(List<Tok> t, int j, List<string> tables, IDictionary<string, object> prms)
    {
        var k = t[j];
        if (k.T == TT.Str) return true;
        if (k.T == TT.Param) return ParamIsString(k, prms);
        if (!k.IsName) return false;
        if (j + 1 < t.Count && t[j + 1].T == TT.LP) return CallIsString(t, j, tables, prms);
        if (j + 2 < t.Count && t[j + 1].T == TT.Dot) k = t[j + 2];
        return ColIsString(k.V, tables);
    }

    static bool InnerLooksString(List<Tok> t, int lp, int rp)
    {
        for (int i = lp + 1; i < rp; i++) if (t[i].T == TT.Str || t[i].IsOp("||")) return true;
        return false;
    }

    /// <summary>A + is concatenation when an operand next to it is a string.</summary>
    void Concat(List<Tok> t, List<string> tables, IDictionary<string, object> prms)
    {
        for (int i = 1; i + 1 < t.Count; i++)
        {
            if (!t[i].IsOp("+")) continue;
            var l = t[i - 1];
            bool operand = l.T is TT.RP or TT.Str or TT.Num or TT.Param or TT.Quoted || (l.T == TT.Word && !Keywords.Contains(l.V));
            if (!operand) continue;
            bool str = false; int start = i - 1;
            if (l.T == TT.Str) str = true;
            else if (l.T == TT.Param) str = ParamIsString(l, prms);
            else if (l.IsName) { str = ColIsString(l.V, tables); if (start >= 2 && t[start - 1].T == TT.Dot) start -= 2; }
            else if (l.T == TT.RP)
            {
                int lp = Lexer.MatchBack(t, i - 1); start = lp;
                if (lp > 0 && t[lp - 1].T == TT.Word && !Keywords.Contains(t[lp - 1].V)) { start = lp - 1; str = CallIsString(t, lp - 1, tables, prms); }
                else if (lp >= 0) str = InnerLooksString(t, lp, i - 1);
            }
            if (!str && start > 0 && t[start - 1].IsOp("||")) str = true;
            if (!str)
            {
                var r = t[i + 1];
                if (r.T == TT.LP) str = InnerLooksString(t, i + 1, Lexer.Match(t, i + 1));
                else str = FirstIsString(t, i + 1, tables, prms);
            }
            if (str) t[i] = new Tok(TT.Op, "||", t[i].Ws);
        }
    }

    bool IsDateCol(List<Tok> t, int j, List<string> tables) =>
        j >= 0 && j < t.Count && t[j].IsName && !(j + 1 < t.Count && (t[j + 1].T == TT.LP || t[j + 1].T == TT.Dot))
        && schema.Find(t[j].V, tables)?.Kind == K.DateTime;

    static Tok NormDate(Tok k) => k.T == TT.Str && Dates.TryParse(k.StrValue, out var d) ? new Tok(TT.Str, Dates.Fmt(d), k.Ws) : k;

    /// <summary>dateadd(...) or getdate() ends at t[j] (back) or starts there (forward).</summary>
    static bool IsDateCall(List<Tok> t, int j, bool back)
    {
        if (back) { if (j < 0 || t[j].T != TT.RP) return false; j = Lexer.MatchBack(t, j) - 1; }
        return j >= 0 && j + 1 < t.Count && (t[j].Is("dateadd") || t[j].Is("getdate")) && t[j + 1].T == TT.LP;
    }

    /// <summary>A string parameter compared with a date becomes t_normdt(@p): the stored form.</summary>
    static bool NormDateParam(List<Tok> t, int j, IDictionary<string, object> prms)
    {
        if (t[j].T != TT.Param || !ParamIsString(t[j], prms)) return false;
        var p = t[j];
        t.RemoveAt(j);
        t.InsertRange(j, new[] { new Tok(TT.Word, "t_normdt", p.Ws), new Tok(TT.LP, "(", false), new Tok(TT.Param, p.V, false), new Tok(TT.RP, ")", false) });
        return true;
    }

    /// <summary>A string literal or string parameter compared with a datetime column, dateadd or getdate is written in the stored form.</summary>
    void DateLiterals(List<Tok> t, List<string> tables, IDictionary<string, object> prms)
    {
        for (int i = 1; i + 1 < t.Count; i++)
        {
            var k = t[i];
            if (k.T == TT.Op && Cmp.Contains(k.V))
            {
                bool dateLeft = IsDateCol(t, i - 1, tables) || IsDateCall(t, i - 1, true);
                bool dateRight = IsDateCol(t, i + 1, tables) || IsDateCall(t, i + 1, false);
                if (t[i + 1].T == TT.Str && dateLeft) t[i + 1] = NormDate(t[i + 1]);
                else if (t[i - 1].T == TT.Str && dateRight) t[i - 1] = NormDate(t[i - 1]);
                else if (dateLeft && NormDateParam(t, i + 1, prms)) i += 3;
                else if (dateRight && NormDateParam(t, i - 1, prms)) i += 3;
            }
            else if (k.Is("between") && i + 3 < t.Count && IsDateCol(t, i - 1, tables) && t[i + 2].Is("and"))
            { t[i + 1] = NormDate(t[i + 1]); t[i + 3] = NormDate(t[i + 3]); }
        }
    }

    // ---------------------------------------------------------------- result typing
    /// <summary>The items of the statement's outer select list, or null when it is no select.</summary>
    public static List<SelectItem> SelectItems(List<Tok> t)
    {
        int i = 0;
        while (i < t.Count && t[i].T == TT.LP) i++;
        if (i >= t.Count || !t[i].Is("select")) return null;
        i++;
        if (i < t.Count && (t[i].Is("distinct") || t[i].Is("all"))) i++;
        if (i < t.Count && t[i].Is("top")) { i++; if (i < t.Count && t[i].T == TT.LP) i = Lexer.Match(t, i); i++; if (i < t.Count && t[i].Is("percent")) i++; }
        var items = new List<SelectItem>(); int start = i, depth = 0;
        for (; i <= t.Count; i++)
        {
            bool end = i == t.Count || (depth == 0 && (t[i].Is("from") || t[i].Is("into") || t[i].Is("where") || t[i].Is("union") || t[i].Is("order") || t[i].Is("group") || t[i].Is("having") || (t[i].T == TT.RP)));
            if (end || (depth == 0 && t[i].T == TT.Comma))
            {
                items.Add(MakeItem(t.GetRange(start, i - start))); start = i + 1;
                if (end) break; continue;
            }
            if (t[i].T == TT.LP) depth++; else if (t[i].T == TT.RP) depth--;
        }
        return items;
    }

    static SelectItem MakeItem(List<Tok> e)
    {
        var it = new SelectItem();
        if (e.Count > 0 && e[^1].IsOp("*") && (e.Count == 1 || e[^2].T == TT.Dot)) { it.Star = true; return it; }
        if (e.Count >= 3 && e[^2].Is("as")) { it.Alias = e[^1].T == TT.Str ? e[^1].StrValue : e[^1].V; e = e.GetRange(0, e.Count - 2); }
        else if (e.Count >= 2 && e[^1].IsName && !e[^1].Is("end") && !Keywords.Contains(e[^1].V) && e[^2].T is not (TT.Dot or TT.Op))
        { it.Alias = e[^1].V; e = e.GetRange(0, e.Count - 1); }
        if (e.Count == 1 && e[0].IsName) it.ColName = e[0].V;
        else if (e.Count == 3 && e[0].IsName && e[1].T == TT.Dot && e[2].IsName) it.ColName = e[2].V;
        it.Expr = e;
        return it;
    }

    /// <summary>The SQL Server type of a select-list expression, where it follows from the expression.</summary>
    public TType Infer(List<Tok> e, List<string> tables, IDictionary<string, object> prms)
    {
        while (e.Count >= 2 && e[0].T == TT.LP && Lexer.Match(e, 0) == e.Count - 1) e = e.GetRange(1, e.Count - 2);
        if (e.Count == 0) return null;
        if (e.Count == 1)
        {
            if (e[0].IsName) return schema.Find(e[0].V, tables);
            if (e[0].T == TT.Param && e[0].V == "@@identity") return new TType(K.Decimal, 38, 0);
            if (e[0].T == TT.Param && prms.TryGetValue(e[0].V, out var v))
                return v switch
                {
                    DateTime => new TType(K.DateTime), bool => new TType(K.Bit), double => new TType(K.Float),
                    decimal m => new TType(K.Decimal, 38, (byte)((decimal.GetBits(m)[3] >> 16) & 0xFF)), _ => null,
                };
            if (e[0].T == TT.Str) return new TType(K.NVarChar);
            return null;
        }
        if (e.Count == 3 && e[1].T == TT.Dot && e[2].IsName) return schema.Find(e[2].V, tables);
        // a sum or product of a decimal(p,s) and an integer is a decimal of scale s, as in SQL Server
        int op = TopLevelOp(e, "+");
        if (op < 0) op = TopLevelOp(e, "*");
        if (op > 0 && op < e.Count - 1)
        {
            TType l = Infer(e.GetRange(0, op), tables, prms), r = Infer(e.GetRange(op + 1, e.Count - op - 1), tables, prms);
            TType dec = l?.Kind == K.Decimal ? l : r?.Kind == K.Decimal ? r : null, other = dec == l ? r : l;
            return dec != null && other?.Kind is K.TinyInt or K.SmallInt or K.Int or K.BigInt ? new TType(K.Decimal, 38, dec.Scale) : null;
        }
        if (!(e[0].T == TT.Word && e[1].T == TT.LP && Lexer.Match(e, 1) == e.Count - 1)) return null;
        var args = Lexer.Split(e, TT.Comma, 2, e.Count - 1);
        switch (e[0].V.ToLowerInvariant())
        {
            case "count": return new TType(K.Int);
            case "count_big": return new TType(K.BigInt);
            case "sum":
                {
                    var a = args.Count > 0 ? Infer(args[0].Where(x => !x.Is("distinct")).ToList(), tables, prms) : null;
                    return a?.Kind == K.Decimal ? new TType(K.Decimal, 38, a.Scale) : a;
                }
            case "max": case "min": case "avg": case "abs": case "round": case "floor": case "ceiling":
            case "isnull": case "ifnull": case "coalesce":
                return args.Count > 0 ? Infer(args[0].Where(x => !x.Is("distinct")).ToList(), tables, prms) : null;
            case "getdate": case "getutcdate": case "dateadd": return new TType(K.DateTime);
            case "len": case "charindex": case "datediff": case "datepart": case "year": case "month": case "day": case "datalength":
                return new TType(K.Int);
            case "scope_identity": case "ident_current": return new TType(K.Decimal, 38, 0);
            case "convert": return args.Count > 0 ? TType.Parse(string.Concat(args[0].Select(x => x.Text))) : null;
            case "cast":
                {
                    int a = e.FindLastIndex(x => x.Is("as"));
                    return a > 1 ? TType.Parse(string.Concat(e.GetRange(a + 1, e.Count - a - 2).Select(x => x.Text))) : null;
                }
            default: return StringFns.Contains(e[0].V) || e[0].Is("left") || e[0].Is("right") ? new TType(K.NVarChar) : null;
        }
    }

    /// <summary>The index of the last operator o at parenthesis depth 0, or -1.</summary>
    static int TopLevelOp(List<Tok> e, string o)
    {
        for (int i = e.Count - 1, depth = 0; i >= 0; i--)
        {
            if (e[i].T == TT.RP) depth++;
            else if (e[i].T == TT.LP) depth--;
            else if (depth == 0 && e[i].IsOp(o)) return i;
        }
        return -1;
    }

    // ---------------------------------------------------------------- DDL
    public static string Affinity(string type)
    {
        string n = type.Split('(')[0].Trim().ToLowerInvariant();
        if (n.Contains("int") || n == "bit") return "INTEGER";
        if (n is "decimal" or "numeric" or "dec" or "money" or "smallmoney") return "NUMERIC";
        if (n is "float" or "real") return "REAL";
        if (n.Contains("binary") || n == "image") return "BLOB";
        return "TEXT";
    }

    string DefaultExpr(List<Tok> d)
    {
        while (d.Count >= 2 && d[0].T == TT.LP && Lexer.Match(d, 0) == d.Count - 1) d = d.GetRange(1, d.Count - 2);
        if (d.Count == 3 && (d[0].Is("getdate") || d[0].Is("getutcdate")))
            return d[0].Is("getdate") ? "(strftime('%Y-%m-%d %H:%M:%f','now','localtime'))" : "(strftime('%Y-%m-%d %H:%M:%f','now'))";
        if (d.Count == 1 && d[0].T is TT.Str or TT.Num) return d[0].Text;
        if (d.Count == 2 && d[0].T == TT.Op && d[1].T == TT.Num) return d[0].V + d[1].V;
        return "(" + Dml(d, null, new Dictionary<string, object>()) + ")";
    }

    public sealed class TableDef { public string Sql, Table; public List<(string Col, string Type)> Cols = new(); public long Seed = 1; }

    public TableDef CreateTable(List<Tok> t)
    {
        var def = new TableDef { Table = t[2].V };
        if (t.Count < 4 || t[3].T != TT.LP) throw new Exception("CREATE TABLE: expected '(' after the table name.");
        int e = Lexer.Match(t, 3);
        var defs = Lexer.Split(t, TT.Comma, 4, e).Where(x => x.Count > 0).ToList();
        bool hasIdentity = defs.Any(x => x.Any(y => y.Is("identity")));
        var outDefs = new List<string>();
        foreach (var d in defs)
        {
            // Among table-level constraints, only PRIMARY KEY and UNIQUE are kept, and PRIMARY KEY
            // is dropped when a column is an identity. FOREIGN KEY and CHECK constraints are not
            // carried over, so they are not enforced as SQL Server would enforce them.
            if (d[0].Is("constraint") || d[0].Is("primary") || d[0].Is("unique") || d[0].Is("foreign") || d[0].Is("check") || d[0].Is("index"))
            {
                int k = d[0].Is("constraint") ? 2 : 0;
                if (k < d.Count && (d[k].Is("primary") || d[k].Is("unique")) && !(d[k].Is("primary") && hasIdentity))
                {
                    int lp = d.FindIndex(k, x => x.T == TT.LP); int rp = Lexer.Match(d, lp);
                    var cols = d.GetRange(lp, rp - lp + 1).Where(x => !x.Is("asc") && !x.Is("desc"));
                    outDefs.Add((d[k].Is("primary") ? "PRIMARY KEY " : "UNIQUE ") + Lexer.Emit(cols));
                }
                continue;
            }
            string name = d[0].V; int j = 1;
            string type = d[j++].V.ToLowerInvariant();
            if (j < d.Count && d[j].T == TT.LP) { int rp = Lexer.Match(d, j); type += string.Concat(d.GetRange(j, rp - j + 1).Select(x => x.Text)); j = rp + 1; }
            bool ident = false, notNull = false, pk = false, uniq = false; string dflt = null;
            while (j < d.Count)
            {
                var k = d[j];
                if (k.Is("identity"))
                {
                    ident = true; j++;
                    // Only the seed of IDENTITY(seed, increment) is read. The increment is ignored
                    // and AUTOINCREMENT steps by one, unlike SQL Server, which honours the
                    // increment.
                    if (j < d.Count && d[j].T == TT.LP) { int rp = Lexer.Match(d, j); if (d[j + 1].T == TT.Num) def.Seed = long.Parse(d[j + 1].V); j = rp + 1; }
                }
                else if (k.Is("not") && j + 1 < d.Count && d[j + 1].Is("null")) { notNull = true; j += 2; }
                else if (k.Is("primary")) { pk = true; j += 2; }
                else if (k.Is("unique")) { uniq = true; j++; }
                else if (k.Is("constraint") || k.Is("collate")) j += 2;
                else if (k.Is("default"))
                {
                    int st = ++j;
                    if (d[j].T == TT.LP) j = Lexer.Match(d, j) + 1;
                    else if (d[j].T == TT.Op) j += 2;
                    else { j++; if (j < d.Count && d[j].T == TT.LP) j = Lexer.Match(d, j) + 1; }
                    dflt = DefaultExpr(d.GetRange(st, j - st));
                }
                else if (k.Is("check") || k.Is("references"))
                {
                    // A column-level CHECK or REFERENCES clause is skipped whole, so it is not
                    // enforced, unlike in SQL Server.
                    j++;
                    if (j < d.Count && d[j].IsName) j++;
                    if (j < d.Count && d[j].T == TT.LP) j = Lexer.Match(d, j) + 1;
                }
                else j++;
            }
            def.Cols.Add((name, type));
            var sb = new StringBuilder(new Tok(TT.Quoted, name).Text).Append(' ');
            if (ident) sb.Append("INTEGER PRIMARY KEY AUTOINCREMENT");
            else
            {
                sb.Append(Affinity(type));
                if (pk) sb.Append(hasIdentity ? " UNIQUE" : " PRIMARY KEY");
                if (notNull) sb.Append(" NOT NULL");
                if (uniq) sb.Append(" UNIQUE");
                if (dflt != null) sb.Append(" DEFAULT ").Append(dflt);
                if (TType.Parse(type).IsString) sb.Append(" COLLATE NOCASE");
            }
            outDefs.Add(sb.ToString());
        }
        def.Sql = "CREATE TABLE " + new Tok(TT.Quoted, def.Table).Text + " (" + string.Join(", ", outDefs) + ")";
        return def;
    }

    /// <summary>CREATE [UNIQUE] [NON]CLUSTERED INDEX n ON t (cols) [WITH ...] [ON ...] keeps the part SQLite takes.</summary>
    public static string CreateIndex(List<Tok> t)
    {
        var k = t.Where(x => !x.Is("clustered") && !x.Is("nonclustered")).ToList();
        int on = k.FindIndex(x => x.Is("on"));
        int lp = k.FindIndex(on, x => x.T == TT.LP);
        var cols = k.GetRange(lp, Lexer.Match(k, lp) - lp + 1);
        // Only the text up to the column list is kept. INCLUDE columns, a filtered-index WHERE
        // clause, WITH options and ON filegroup are dropped, so a filtered index here covers every
        // row, unlike in SQL Server.
        return Lexer.Emit(k.GetRange(0, lp)) + " " + Lexer.Emit(cols);
    }
}
