// Stand-in for Microsoft SQL Server (TDS front end over MariaDB), used because SQL Server can't be had here.
// TSql: splits T-SQL text into statements and rewrites only what MariaDB lacks.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace SqlServerStub;

enum K { Word, Num, Str, Ident, Space, Comment, Punct }

readonly record struct Tok(K Kind, string Text)
{
    public bool Is(string word) => Kind == K.Word && string.Equals(Text, word, StringComparison.OrdinalIgnoreCase);
    public bool IsPunct(char c) => Kind == K.Punct && Text[0] == c;
    public bool Blank => Kind == K.Space || Kind == K.Comment;
    public string Upper => Text.ToUpperInvariant();
}

static class TSql
{
    // ---- lexer
    public static List<Tok> Lex(string s)
    {
        var toks = new List<Tok>();
        int i = 0;
        while (i < s.Length)
        {
            int start = i;
            char c = s[i];
            K kind;
            if (char.IsWhiteSpace(c)) { while (i < s.Length && char.IsWhiteSpace(s[i])) i++; kind = K.Space; }
            else if (c == '-' && At(s, i + 1) == '-') { while (i < s.Length && s[i] != '\n') i++; kind = K.Comment; }
            else if (c == '/' && At(s, i + 1) == '*')
            {
                int end = s.IndexOf("*/", i + 2, StringComparison.Ordinal);
                i = end < 0 ? s.Length : end + 2; kind = K.Comment;
            }
            else if (c == '\'' || ((c == 'N' || c == 'n') && At(s, i + 1) == '\''))
            {
                i = Quoted(s, c == '\'' ? i : i + 1, '\''); kind = K.Str;
            }
            else if (c == '[') { i = Quoted(s, i, ']'); kind = K.Ident; }
            else if (c == '"') { i = Quoted(s, i, '"'); kind = K.Ident; }
            else if (char.IsDigit(c) || (c == '.' && char.IsDigit(At(s, i + 1))))
            {
                while (i < s.Length && (char.IsLetterOrDigit(s[i]) || s[i] == '.')) i++;
                kind = K.Num;
            }
            else if (IsWordChar(c)) { while (i < s.Length && (IsWordChar(s[i]) || char.IsDigit(s[i]))) i++; kind = K.Word; }
            else { i++; kind = K.Punct; }
            toks.Add(new Tok(kind, s.Substring(start, i - start)));
        }
        return toks;
    }

    static char At(string s, int i) => i < s.Length ? s[i] : '\0';
    static bool IsWordChar(char c) => char.IsLetter(c) || c == '_' || c == '@' || c == '#' || c == '$';

    // Index just past a quoted run opened at s[open]; a doubled closing character stays inside.
    static int Quoted(string s, int open, char close)
    {
        int i = open + 1;
        while (i < s.Length)
        {
            if (s[i] == close) { if (At(s, i + 1) == close) { i += 2; continue; } return i + 1; }
            i++;
        }
        return s.Length;
    }

    // ---- statements
    static readonly HashSet<string> Starters = new(StringComparer.OrdinalIgnoreCase)
    {
        "SELECT", "INSERT", "UPDATE", "DELETE", "SET", "DECLARE", "IF", "ELSE", "WHILE", "RETURN", "EXEC", "EXECUTE",
        "BEGIN", "END", "CREATE", "DROP", "ALTER", "TRUNCATE", "USE", "PRINT", "COMMIT", "ROLLBACK",
    };

    // Splits a batch into statements, at ';' or where a new statement keyword starts (T-SQL needs no ';').
    // BEGIN ... END block markers are dropped; CREATE PROCEDURE takes the rest of the batch.
    public static List<List<Tok>> Split(List<Tok> toks)
    {
        var list = new List<List<Tok>>();
        var cur = new List<Tok>();
        int depth = 0, cases = 0;
        string first = null;
        bool seenSet = false, seenSelect = false, seenValues = false, proc = false;
        Tok prev = default;

        void End()
        {
            while (cur.Count > 0 && cur[^1].Blank) cur.RemoveAt(cur.Count - 1);
            if (cur.Count > 0) list.Add(cur);
            cur = new List<Tok>();
            first = null; seenSet = seenSelect = seenValues = false; cases = 0;
        }

        bool Continues(string w) => w switch
        {
            "SELECT" => prev.Is("UNION") || prev.Is("ALL") || prev.Is("EXCEPT") || prev.Is("INTERSECT") || prev.Is("AS")
                        || (first == "INSERT" && !seenSelect && !seenValues),
            "SET" => (first == "UPDATE" && !seenSet) || first == "CREATE" || first == "ALTER",
            "UPDATE" or "DELETE" => prev.Is("ON") || prev.Is("FOR"),
            "EXEC" or "EXECUTE" => first == "INSERT" && !seenValues,
            _ => false,
        };

        for (int i = 0; i < toks.Count; i++)
        {
            var t = toks[i];
            if (proc) { cur.Add(t); continue; }
            if (t.Blank) { if (cur.Count > 0) cur.Add(t); continue; }
            if (t.IsPunct('(')) depth++;
            else if (t.IsPunct(')')) depth--;
            else if (t.IsPunct(';') && depth <= 0) { End(); prev = t; continue; }
            else if (t.Kind == K.Word && depth <= 0)
            {
                string w = t.Upper;
                if (w == "CASE") cases++;
                else if (w == "END" && cases > 0) cases--;
                else if (cases == 0 && Starters.Contains(w) && !(cur.Count > 0 && Continues(w)))
                {
                    End();
                    if (w == "END" || (w == "BEGIN" && !NextWord(toks, i, "TRAN", "TRANSACTION"))) { prev = t; continue; }
                    first = w;
                    proc = w == "CREATE" && NextWord(toks, i, "PROC", "PROCEDURE");
                }
                if (w == "SET") seenSet = true;
                if (w == "SELECT") seenSelect = true;
                if (w == "VALUES") seenValues = true;
            }
            cur.Add(t);
            prev = t;
        }
        End();
        return list;
    }

    static bool NextWord(List<Tok> toks, int i, params string[] words)
    {
        int j = Next(toks, i);
        return j < toks.Count && words.Any(w => toks[j].Is(w));
    }

    // Index of the next non-blank token after i (toks.Count if none).
    public static int Next(List<Tok> toks, int i)
    {
        for (i++; i < toks.Count && toks[i].Blank; i++) { }
        return i;
    }

    public static string FirstWord(List<Tok> stmt) => stmt.Count > 0 && stmt[0].Kind == K.Word ? stmt[0].Upper : "";

    public static bool IsCreateProc(List<Tok> stmt) =>
        stmt.Count > 2 && stmt[0].Is("CREATE") && NextWord(stmt, 0, "PROC", "PROCEDURE");

    // "SET <option> ON|OFF": a T-SQL session option (NOCOUNT, ANSI_NULLS, IDENTITY_INSERT ...), not for MariaDB.
    public static bool IsSetOption(List<Tok> stmt, out string option, out bool on)
    {
        var words = stmt.Where(t => !t.Blank).ToList();
        option = null; on = false;
        if (words.Count < 3 || !words[0].Is("SET") || !(words[^1].Is("ON") || words[^1].Is("OFF"))) return false;
        option = words[1].Upper;
        on = words[^1].Is("ON");
        return true;
    }

    // ---- translation to MariaDB
    static readonly Dictionary<string, string> Functions = new(StringComparer.OrdinalIgnoreCase)
    {
        ["GETDATE"] = "NOW", ["SCOPE_IDENTITY"] = "LAST_INSERT_ID", ["ISNULL"] = "IFNULL", ["LEN"] = "CHAR_LENGTH",
    };

    static readonly HashSet<string> Types = new(StringComparer.OrdinalIgnoreCase)
    {
        "int", "bigint", "smallint", "tinyint", "bit", "float", "real", "decimal", "numeric", "datetime", "date",
        "char", "varchar", "nchar", "nvarchar", "text", "ntext", "binary", "varbinary", "image",
    };

    static readonly Dictionary<string, string> DdlTypes = new(StringComparer.OrdinalIgnoreCase)
    {
        ["NVARCHAR"] = "VARCHAR", ["NCHAR"] = "CHAR", ["NTEXT"] = "LONGTEXT", ["TEXT"] = "LONGTEXT", ["IMAGE"] = "LONGBLOB",
    };

    // args: values for @names, put into the text as literals (MySqlConnector's own parameter parsing
    // would take a backslash in a string literal as an escape, which it is not here).
    public static string Translate(List<Tok> stmt, IReadOnlyList<(string Name, object Value)> args = null)
    {
        var toks = stmt.ToList();
        var text = toks.Select(t => t.Text).ToArray();
        var before = new string[toks.Count + 1];                     // text inserted before token i (LIMIT n)
        bool ddl = toks.Count > 2 && (toks[0].Is("CREATE") || toks[0].Is("ALTER")) && toks[Next(toks, 0)].Is("TABLE");
        var typeAt = ddl ? ColumnTypes(toks) : new HashSet<int>();
        for (int i = 0; i < toks.Count; i++)
        {
            var t = toks[i];
            if (typeAt.Contains(i) && t.Kind == K.Ident && Types.Contains(t.Text[1..^1]))
                text[i] = (toks[i] = t = new Tok(K.Word, t.Text[1..^1])).Text;                   // [int] -> int
            int n = Next(toks, i);
            bool call = n < toks.Count && toks[n].IsPunct('(');
            object arg = t.Kind == K.Word && t.Text.StartsWith('@') ? args?.FirstOrDefault(a => a.Name.Equals(t.Text, StringComparison.OrdinalIgnoreCase)).Value : null;
            if (t.Kind == K.Str && t.Text[0] != '\'') text[i] = t.Text.Substring(1);             // N'..' -> '..'
            else if ((t.Is("dbo") || t.Text.Equals("[dbo]", StringComparison.OrdinalIgnoreCase)) && n < toks.Count && toks[n].IsPunct('.'))
                text[i] = text[n] = "";                                                           // dbo.X -> X
            else if (arg != null) text[i] = Literal(arg);                                       // @param -> its value
            else if (t.Kind == K.Word && call && Functions.TryGetValue(t.Text, out var f)) text[i] = f;
            else if ((t.Is("SELECT") || t.Is("UPDATE") || t.Is("DELETE")) && n < toks.Count && toks[n].Is("TOP"))
                MoveTop(toks, text, before, n);
            else if (ddl) TranslateDdl(toks, text, i, n);
        }
        var sql = new StringBuilder();
        for (int i = 0; i <= toks.Count; i++) sql.Append(before[i]).Append(i < toks.Count ? text[i] : "");
        if (ddl && toks[0].Is("CREATE")) sql.Append(" DEFAULT CHARSET=utf8mb4 COLLATE=utf8mb4_unicode_ci");
        return sql.ToString();
    }

    // Indexes of the column types in CREATE/ALTER TABLE: the token after each column name.
    static HashSet<int> ColumnTypes(List<Tok> toks)
    {
        var at = new HashSet<int>();
        int depth = 0;
        for (int i = 0; i < toks.Count; i++)
        {
            if (toks[i].IsPunct('(')) depth++;
            else if (toks[i].IsPunct(')')) depth--;
            if ((toks[i].IsPunct('(') && depth == 1) || (toks[i].IsPunct(',') && depth == 1) || toks[i].Is("ADD") || toks[i].Is("COLUMN"))
                at.Add(Next(toks, Next(toks, i)));
        }
        return at;
    }

    public static string Literal(object v) => v switch
    {
        DBNull => "NULL",
        string s => "'" + s.Replace("'", "''") + "'",
        bool b => b ? "1" : "0",
        DateTime d => "TIMESTAMP'" + d.ToString("yyyy-MM-dd HH:mm:ss.ffffff", CultureInfo.InvariantCulture) + "'",
        byte[] bytes => "X'" + Convert.ToHexString(bytes) + "'",
        double or float => Convert.ToDouble(v).ToString("R", CultureInfo.InvariantCulture),
        IFormattable f and not Guid => f.ToString(null, CultureInfo.InvariantCulture),
        _ => "'" + v.ToString().Replace("'", "''") + "'",
    };

    // "TOP n" / "TOP (n)" after the verb at index top-1 is removed and "LIMIT n" put at the end of that query.
    static void MoveTop(List<Tok> toks, string[] text, string[] before, int top)
    {
        int j = Next(toks, top);
        bool paren = j < toks.Count && toks[j].IsPunct('(');
        if (paren) j = Next(toks, j);
        if (j >= toks.Count || toks[j].Kind != K.Num) return;
        string count = toks[j].Text;
        if (paren) j = Next(toks, j);
        for (int k = top; k <= j && k < toks.Count; k++) text[k] = "";
        int depth = 0, end = toks.Count;
        for (int k = j + 1; k < toks.Count; k++)
        {
            if (toks[k].IsPunct('(')) depth++;
            else if (toks[k].IsPunct(')') && --depth < 0) { end = k; break; }
        }
        before[end] += " LIMIT " + count + " ";
    }

    static void TranslateDdl(List<Tok> toks, string[] text, int i, int n)
    {
        var t = toks[i];
        bool maxLen = n + 2 < toks.Count && toks[n].IsPunct('(') && toks[Next(toks, n)].Is("MAX");
        if (t.Kind != K.Word) return;
        if (maxLen && (t.Is("NVARCHAR") || t.Is("VARCHAR") || t.Is("VARBINARY")))
        {
            text[i] = t.Is("VARBINARY") ? "LONGBLOB" : "LONGTEXT";
            ClearParens(toks, text, n);
        }
        else if (DdlTypes.TryGetValue(t.Text, out var type)) text[i] = type;
        else if (t.Is("IDENTITY"))
        {
            text[i] = "AUTO_INCREMENT";
            if (n < toks.Count && toks[n].IsPunct('(')) ClearParens(toks, text, n);
        }
    }

    // Blanks "( ... )" starting at index open.
    static void ClearParens(List<Tok> toks, string[] text, int open)
    {
        for (int k = open; k < toks.Count; k++) { text[k] = ""; if (toks[k].IsPunct(')')) break; }
    }

    // ---- schema script
    // Batches of a script, split at lines holding only GO.
    public static IEnumerable<string> Batches(string script) =>
        Regex.Split(script, @"^\s*GO\s*;?\s*$", RegexOptions.Multiline | RegexOptions.IgnoreCase)
             .Where(b => !string.IsNullOrWhiteSpace(b));
}

// A stored procedure kept in memory: its parameters (with defaults) and its body's statements.
sealed class Procedure
{
    public string Name;
    public readonly List<(string Name, object Default)> Params = new();
    public List<List<Tok>> Body;

    static readonly Dictionary<string, Procedure> all = new(StringComparer.OrdinalIgnoreCase);

    public static string BaseName(string name) => name.Split('.').Last().Trim('[', ']', '"', ' ');

    public static Procedure Find(string name) { lock (all) return all.GetValueOrDefault(BaseName(name)); }

    public static int Count { get { lock (all) return all.Count; } }

    // stmt: CREATE PROC[EDURE] name [(] @p type [= default] [OUTPUT], ... [)] [WITH ...] AS body
    public static Procedure Register(List<Tok> stmt)
    {
        var p = new Procedure();
        int i = TSql.Next(stmt, TSql.Next(stmt, 0));
        var name = new StringBuilder();
        for (; i < stmt.Count && (stmt[i].Kind is K.Word or K.Ident || stmt[i].IsPunct('.')) && !stmt[i].Text.StartsWith('@'); i++)
        {
            if (stmt[i].Is("AS")) break;
            name.Append(stmt[i].Text);
        }
        p.Name = BaseName(name.ToString());
        int depth = 0;
        for (; i < stmt.Count; i++)
        {
            var t = stmt[i];
            if (t.IsPunct('(')) depth++;
            else if (t.IsPunct(')')) depth--;
            else if (depth <= 0 && t.Is("AS")) break;
            else if (t.Kind == K.Word && t.Text.StartsWith('@')) p.Params.Add((t.Text, DBNull.Value));
            else if (t.IsPunct('=') && p.Params.Count > 0)
            {
                int j = TSql.Next(stmt, i);
                if (j < stmt.Count) p.Params[^1] = (p.Params[^1].Name, Literal(stmt[j]));
            }
        }
        p.Body = TSql.Split(stmt.Skip(i + 1).ToList());
        lock (all) all[p.Name] = p;
        return p;
    }

    static object Literal(Tok t) => t.Kind switch
    {
        K.Str => t.Text.Substring(t.Text.IndexOf('\'') + 1, t.Text.Length - t.Text.IndexOf('\'') - 2).Replace("''", "'"),
        K.Num => decimal.TryParse(t.Text, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out var d) ? d : t.Text,
        _ => DBNull.Value,
    };
}
