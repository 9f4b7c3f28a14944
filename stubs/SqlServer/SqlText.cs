// Stand-in for SQL Server (can't be had here): the few plain rewrites that turn the program's T-SQL text into MariaDB SQL
// ([brackets], db.schema.object names, TOP, ISNULL, GETDATE, LEN, DATEPART, CONVERT/CAST types, SCHEMA_NAME(), SELECT alias = expr, SET NOCOUNT …).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace SqlServerStandIn
{
    public static class SqlText
    {
        public static string Unquote(string s)
        {
            s = (s ?? "").Trim();
            if (s.Length >= 2 && (s[0] == '[' && s[^1] == ']' || s[0] == '"' && s[^1] == '"' || s[0] == '`' && s[^1] == '`')) return s.Substring(1, s.Length - 2);
            return s;
        }

        /// <summary>"[db].[dbo].[spsX]", "db..spsX", "dbo.spsX" → parts without quotes (empty part kept for "..").</summary>
        public static string[] SplitName(string name)
        {
            var parts = new List<string>();
            var cur = new StringBuilder();
            char close = '\0';
            foreach (var ch in name ?? "")
            {
                if (close != '\0') { if (ch == close) close = '\0'; else cur.Append(ch); continue; }
                if (ch == '[') close = ']'; else if (ch == '"') close = '"'; else if (ch == '`') close = '`';
                else if (ch == '.') { parts.Add(cur.ToString()); cur.Clear(); }
                else cur.Append(ch);
            }
            parts.Add(cur.ToString().Trim());
            return parts.ToArray();
        }

        public static List<string> SplitTopLevel(string s, char sep)
        {
            var res = new List<string>(); int depth = 0; bool q = false; var cur = new StringBuilder();
            foreach (var ch in s)
            {
                if (ch == '\'') q = !q;
                if (!q && ch == '(') depth++;
                if (!q && ch == ')') depth--;
                if (!q && depth == 0 && ch == sep) { res.Add(cur.ToString()); cur.Clear(); continue; }
                cur.Append(ch);
            }
            if (cur.ToString().Trim().Length > 0) res.Add(cur.ToString());
            return res;
        }

        const string Ident = @"(?:`[^`]+`|[A-Za-z_][\w$#]*)";
        static readonly Regex ThreePart = new Regex(@"(?<![\w.@`$#])(" + Ident + @")\.(" + Ident + @")?\.(" + Ident + ")", RegexOptions.Compiled);
        static readonly Regex TwoPart = new Regex(@"(?<![\w.@`$#])(" + Ident + @")\.(" + Ident + @")(?![\w`.])", RegexOptions.Compiled);
        static readonly Regex Top = new Regex(@"^(\s*SELECT\s+(?:DISTINCT\s+)?)TOP\s*\(?\s*(\d+)\s*\)?\s+", RegexOptions.IgnoreCase | RegexOptions.Compiled);
        static readonly Regex SelectAlias = new Regex(@"^(\s*SELECT\s+(?:DISTINCT\s+)?)`?([A-Za-z_]\w*)`?\s*=(?!=)\s*", RegexOptions.IgnoreCase | RegexOptions.Compiled);
        static readonly Regex Declare = new Regex(@"^\s*DECLARE\s+(@\w+)\s+\w+(?:\s*\([^)]*\))?\s*=\s*([^\r\n;]+?)\s*;?[ \t]*(?:\r?\n|$)", RegexOptions.IgnoreCase | RegexOptions.Compiled);
        /// <summary>
        /// The listed session options are cut from the text rather than applied, unlike SQL Server,
        /// which changes how the session behaves for each of them.
        /// </summary>
        static readonly Regex SetOption = new Regex(@"\bSET\s+(NOCOUNT|ANSI_NULLS|QUOTED_IDENTIFIER|ARITHABORT|ANSI_WARNINGS|ANSI_PADDING|CONCAT_NULL_YIELDS_NULL|XACT_ABORT|FMTONLY|NO_BROWSETABLE|TEXTSIZE|DATEFORMAT|LANGUAGE|DEADLOCK_PRIORITY|LOCK_TIMEOUT)\s+[\w-]+\s*;?", RegexOptions.IgnoreCase | RegexOptions.Compiled);

        /// <summary>
        /// SCHEMA_NAME() always becomes 'dbo' here, unlike SQL Server, which returns the caller's
        /// default schema. LEN becomes CHAR_LENGTH, which counts trailing spaces that SQL Server's
        /// LEN leaves out. WITH (NOLOCK) is simply dropped, so MariaDB reads without SQL Server's
        /// read-uncommitted table hint.
        /// </summary>
        static readonly (Regex, string)[] Plain = {
            (new Regex(@"\bISNULL\s*\(", RegexOptions.IgnoreCase | RegexOptions.Compiled), "IFNULL("),
            (new Regex(@"\bGETDATE\s*\(\s*\)", RegexOptions.IgnoreCase | RegexOptions.Compiled), "NOW(3)"),
            (new Regex(@"\bGETUTCDATE\s*\(\s*\)", RegexOptions.IgnoreCase | RegexOptions.Compiled), "UTC_TIMESTAMP(3)"),
            (new Regex(@"\bSYSDATETIME\s*\(\s*\)", RegexOptions.IgnoreCase | RegexOptions.Compiled), "NOW(6)"),
            (new Regex(@"\bNEWID\s*\(\s*\)", RegexOptions.IgnoreCase | RegexOptions.Compiled), "UUID()"),
            (new Regex(@"\bLEN\s*\(", RegexOptions.IgnoreCase | RegexOptions.Compiled), "CHAR_LENGTH("),
            (new Regex(@"\bSCOPE_IDENTITY\s*\(\s*\)|@@IDENTITY\b", RegexOptions.IgnoreCase | RegexOptions.Compiled), "LAST_INSERT_ID()"),
            (new Regex(@"@@ROWCOUNT\b", RegexOptions.IgnoreCase | RegexOptions.Compiled), "ROW_COUNT()"),
            (new Regex(@"\bSCHEMA_NAME\s*\(\s*\)", RegexOptions.IgnoreCase | RegexOptions.Compiled), "'dbo'"),
            (new Regex(@"\bDB_NAME\s*\(\s*\)", RegexOptions.IgnoreCase | RegexOptions.Compiled), "@@__db_name"),
            (new Regex(@"\bDATEPART\s*\(\s*(YEAR|MONTH|DAY|HOUR|MINUTE|SECOND|WEEK|QUARTER)\s*,", RegexOptions.IgnoreCase | RegexOptions.Compiled), "EXTRACT($1 FROM "),
            (new Regex(@"\bWITH\s*\(\s*NOLOCK\s*\)", RegexOptions.IgnoreCase | RegexOptions.Compiled), ""),
        };

        /// <summary>Splits text into code and string-literal/comment segments; only code is rewritten.</summary>
        static List<(bool Code, string Text)> Segments(string s)
        {
            var res = new List<(bool, string)>();
            int i = 0, start = 0;
            while (i < s.Length)
            {
                if (s[i] == '\'' || (s[i] == 'N' || s[i] == 'n') && i + 1 < s.Length && s[i + 1] == '\'' && (i == 0 || !char.IsLetterOrDigit(s[i - 1])))
                {
                    if (i > start) res.Add((true, s.Substring(start, i - start)));
                    int j = s[i] == '\'' ? i + 1 : i + 2;
                    while (j < s.Length) { if (s[j] == '\'') { if (j + 1 < s.Length && s[j + 1] == '\'') j += 2; else break; } else j++; }
                    j = Math.Min(j + 1, s.Length);
                    res.Add((false, s.Substring(i, j - i))); i = start = j; continue;
                }
                if (s[i] == '-' && i + 1 < s.Length && s[i + 1] == '-')
                {
                    if (i > start) res.Add((true, s.Substring(start, i - start)));
                    int j = s.IndexOf('\n', i); if (j < 0) j = s.Length;
                    i = start = j; continue;
                }
                if (s[i] == '/' && i + 1 < s.Length && s[i + 1] == '*')
                {
                    if (i > start) res.Add((true, s.Substring(start, i - start)));
                    int j = s.IndexOf("*/", i + 2); j = j < 0 ? s.Length : j + 2;
                    res.Add((true, " ")); i = start = j; continue;
                }
                i++;
            }
            if (start < s.Length) res.Add((true, s.Substring(start)));
            return res;
        }

        /// <summary>A T-SQL type as MariaDB's CAST takes it.</summary>
        static string CastType(string t)
        {
            var m = Regex.Match(t.Trim(), @"^`?(\w+)`?\s*(\(\s*([\w\s,]*)\))?$");
            if (!m.Success) return t;
            string name = m.Groups[1].Value.ToUpperInvariant(), args = m.Groups[3].Value.Trim();
            switch (name)
            {
                case "VARCHAR": case "NVARCHAR": case "CHAR": case "NCHAR": case "TEXT": case "NTEXT": case "XML": case "SYSNAME":
                    return args.Length == 0 || args.Equals("MAX", StringComparison.OrdinalIgnoreCase) ? "CHAR" : "CHAR(" + args + ")";
                case "INT": case "INTEGER": case "BIGINT": case "SMALLINT": case "TINYINT": return "SIGNED";
                // SQL Server turns any nonzero value converted to bit into 1, while a cast to
                // UNSIGNED keeps the number, so CONVERT(bit, 5) gives 5 here.
                case "BIT": return "UNSIGNED";
                case "MONEY": case "SMALLMONEY": return "DECIMAL(19,4)";
                case "DECIMAL": case "NUMERIC": return args.Length == 0 ? "DECIMAL(18,0)" : "DECIMAL(" + args + ")";
                case "FLOAT": case "REAL": return "DOUBLE";
                case "DATETIME": case "SMALLDATETIME": return "DATETIME(3)";
                case "DATETIME2": case "DATETIMEOFFSET": return "DATETIME(6)";
                case "DATE": return "DATE";
                case "TIME": return "TIME(6)";
                case "UNIQUEIDENTIFIER": return "CHAR(36)";
                case "VARBINARY": case "BINARY": case "IMAGE": return args.Length == 0 || args.Equals("MAX", StringComparison.OrdinalIgnoreCase) ? "BINARY" : "BINARY(" + args + ")";
            }
            return t;
        }

        /// <summary>T-SQL CONVERT(type, expr[, style]) → CAST(expr AS type); CAST(expr AS type) with MariaDB's type names.</summary>
        static string ConvertAndCast(string sql)
        {
            var re = new Regex(@"\b(CONVERT|CAST)\s*\(", RegexOptions.IgnoreCase);
            int from = 0;
            while (true)
            {
                var m = re.Match(sql, from);
                if (!m.Success) return sql;
                int open = m.Index + m.Length, depth = 0, close = -1;
                var commas = new List<int>();
                for (int k = open; k < sql.Length; k++)
                {
                    char ch = sql[k];
                    if (ch == '\'') { k = sql.IndexOf('\'', k + 1); if (k < 0) return sql; continue; }
                    if (ch == '(') depth++;
                    else if (ch == ')') { if (depth == 0) { close = k; break; } depth--; }
                    else if (ch == ',' && depth == 0) commas.Add(k);
                }
                if (close < 0) return sql;
                string inner = sql.Substring(open, close - open), repl = null;
                if (m.Groups[1].Value.Equals("CONVERT", StringComparison.OrdinalIgnoreCase) && commas.Count >= 1)
                {
                    string type = sql.Substring(open, commas[0] - open);
                    // A third CONVERT argument, the style, is dropped, whereas SQL Server uses it
                    // to choose the date or number format of the result.
                    string expr = sql.Substring(commas[0] + 1, (commas.Count > 1 ? commas[1] : close) - commas[0] - 1);
                    var mapped = CastType(type);
                    if (mapped != type) repl = "CAST(" + expr.Trim() + " AS " + mapped + ")";
                }
                else if (m.Groups[1].Value.Equals("CAST", StringComparison.OrdinalIgnoreCase))
                {
                    var am = Regex.Match(inner, @"^(.*)\sAS\s+([^()]+(\([^()]*\))?)\s*$", RegexOptions.IgnoreCase | RegexOptions.Singleline);
                    if (am.Success && CastType(am.Groups[2].Value) != am.Groups[2].Value.Trim())
                        repl = "CAST(" + am.Groups[1].Value + " AS " + CastType(am.Groups[2].Value) + ")";
                }
                if (repl == null) { from = open; continue; }
                sql = sql.Substring(0, m.Index) + repl + sql.Substring(close + 1);
                from = m.Index + "CAST(".Length;
            }
        }

        public static string Rewrite(string text, Session session)
        {
            // DECLARE @v type = value (leading a batch) → SET @v = value; a MariaDB user variable the rest reads
            var declare = Declare.Match(text);
            // Only a DECLARE at the very start of the text that has an initial value is turned
            // into SET, and the declared type is dropped. SQL Server also accepts DECLARE anywhere
            // in a batch and without a value, and it converts the value to the declared type.
            if (declare.Success)
                return "SET " + declare.Groups[1].Value + " = " + Rewrite(declare.Groups[2].Value, session) + "; " + Rewrite(text.Substring(declare.Length), session);
            var sb = new StringBuilder();
            foreach (var (code, seg) in Segments(text))
            {
                if (!code) { sb.Append(seg.Replace("\\", "\\\\")); continue; }   // T-SQL has no backslash escapes
                var c = Regex.Replace(seg, @"\[([^\]]*)\]", m => "`" + m.Groups[1].Value.Replace("`", "``") + "`");
                c = SetOption.Replace(c, "");
                foreach (var (re, rep) in Plain) c = re.Replace(c, rep);
                c = c.Replace("@@__db_name", "'" + session.Database.Replace("'", "''") + "'");
                c = ThreePart.Replace(c, m =>
                {
                    var db = Unquote(m.Groups[1].Value); var schema = m.Groups[2].Success ? Unquote(m.Groups[2].Value) : "dbo";
                    var mdb = Server.MariaDbName(db, schema);
                    return Server.MariaDbExists(session.Connection, mdb) ? "`" + mdb + "`." + m.Groups[3].Value : m.Value;
                });
                c = TwoPart.Replace(c, m =>
                {
                    var schema = Unquote(m.Groups[1].Value);
                    var mdb = Server.MariaDbName(session.Database, schema);
                    return Server.MariaDbExists(session.Connection, mdb) ? "`" + mdb + "`." + m.Groups[2].Value : m.Value;
                });
                sb.Append(c);
            }
            var sql = ConvertAndCast(sb.ToString());
            var top = Top.Match(sql);
            // Only a TOP in the statement's leading SELECT becomes a trailing LIMIT. A TOP
            // anywhere else is left as written, although SQL Server also accepts TOP in
            // subqueries, UPDATE and DELETE.
            if (top.Success)
            {
                sql = top.Groups[1].Value + sql.Substring(top.Length);
                sql = sql.TrimEnd().TrimEnd(';') + " LIMIT " + top.Groups[2].Value;
            }
            var alias = SelectAlias.Match(sql);
            if (alias.Success)
            {
                // SELECT Name = expr [, …| FROM …] → SELECT expr AS Name …
                int start = alias.Length, depth = 0, end = sql.Length;
                for (int k = start; k < sql.Length; k++)
                {
                    char ch = sql[k];
                    if (ch == '(') depth++; else if (ch == ')') depth--;
                    else if (depth == 0 && (ch == ',' || ch == ';')) { end = k; break; }
                    else if (depth == 0 && Regex.IsMatch(sql.Substring(k), @"^\s(FROM|WHERE|GROUP|ORDER|UNION)\b", RegexOptions.IgnoreCase)) { end = k; break; }
                }
                sql = alias.Groups[1].Value + sql.Substring(start, end - start).TrimEnd() + " AS `" + alias.Groups[2].Value + "`" + sql.Substring(end);
            }
            return sql;
        }
    }
}
