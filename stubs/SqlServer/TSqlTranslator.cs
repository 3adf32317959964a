// Stands in for Microsoft SQL Server: rewrites T-SQL statements into the SQL that SQLite takes (TOP, ISNULL,
// GETDATE, SCOPE_IDENTITY, CAST/CONVERT, [names], N'' strings, dbo./database prefixes, sys.* and
// INFORMATION_SCHEMA views, OUTPUT INSERTED, OFFSET/FETCH, table hints).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace SqlServerStandIn
{
    public class Translation
    {
        public string Sql;
        public HashSet<string> Vars = new HashSet<string>();
        public List<SqlType> Hints = new List<SqlType>();
        public List<string> Assign;
        public HashSet<string> Attach = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        public bool NeedsDatabases;
        public ushort Cmd;
        /// <summary>The statement with the bare column in place of each ISNULL(column, ...) of its select list, and those items' positions.</summary>
        public List<Tok> Probe;
        public List<int> ProbeColumns;
        /// <summary>The probed items that are SUM(column): SQL Server sums a decimal(p, s) column as decimal(38, s).</summary>
        public HashSet<int> ProbeSums;
    }

    public class Translator
    {
        public const string NowLocal = "strftime('%Y-%m-%d %H:%M:%f','now','localtime')";
        public const string NowUtc = "strftime('%Y-%m-%d %H:%M:%f','now')";

        private static readonly HashSet<string> TableHints = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            "NOLOCK", "READUNCOMMITTED", "UPDLOCK", "ROWLOCK", "HOLDLOCK", "NOWAIT", "TABLOCK", "TABLOCKX", "PAGLOCK",
            "XLOCK", "READPAST", "INDEX", "SERIALIZABLE", "REPEATABLEREAD", "READCOMMITTED", "READCOMMITTEDLOCK", "FORCESEEK"
        };

        private static readonly Dictionary<string, string> Renamed = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            ["ISNULL"] = "IFNULL", ["SUBSTRING"] = "substr", ["LEN"] = "__len", ["DATALENGTH"] = "__datalength",
            ["CHARINDEX"] = "__charindex", ["LEFT"] = "__left", ["RIGHT"] = "__right", ["NEWID"] = "__newid",
            ["SERVERPROPERTY"] = "__serverproperty", ["COUNT_BIG"] = "COUNT", ["CEILING"] = "__ceiling", ["FLOOR"] = "__floor",
            ["POWER"] = "__power", ["SQRT"] = "__sqrt", ["ISNUMERIC"] = "__isnumeric", ["STR"] = "__str", ["FORMAT"] = "__format",
            ["REPLICATE"] = "__replicate", ["SPACE"] = "__space", ["STUFF"] = "__stuff", ["REVERSE"] = "__reverse",
            ["CONCAT"] = "__concat", ["STRING_AGG"] = "group_concat", ["NCHAR"] = "char", ["CHAR"] = "char", ["ASCII"] = "unicode",
            ["UNICODE"] = "unicode", ["EOMONTH"] = "__eomonth", ["DATEFROMPARTS"] = "__datefromparts", ["IIF"] = "iif",
            ["PATINDEX"] = "__patindex", ["QUOTENAME"] = "__quotename",
        };

        private readonly Engine engine;
        private Translation tr;
        private List<Tok> t;

        public Translator(Engine engine) { this.engine = engine; }

        public Translation Statement(List<Tok> toks)
        {
            tr = new Translation();
            t = new List<Tok>(toks);
            QualifyJoinedNames(t);
            string head = t[0].Up;
            tr.Cmd = head switch { "SELECT" => (ushort)0xC1, "INSERT" => (ushort)0xC3, "DELETE" => (ushort)0xC4, "UPDATE" => (ushort)0xC5, "WITH" => (ushort)0xC1, _ => (ushort)0 };
            string prefix = "";
            if (head == "SELECT")
            {
                AnalyzeSelectList();
                // SELECT ... INTO new_table FROM ... becomes CREATE TABLE new_table AS SELECT ...
                int into = FindDepth0(1, "INTO");
                if (into > 0 && into + 1 < t.Count && tr.Assign == null)
                {
                    int end = into + 2;
                    while (end + 1 < t.Count && t[end].IsOp(".")) end += 2;
                    prefix = "CREATE TABLE " + Seq(t, into + 1, end) + " AS ";
                    t.RemoveRange(into, end - into);
                    tr.Cmd = 0xC3;
                    tr.Hints.Clear();
                    tr.Probe = null;
                }
            }
            if (head == "INSERT" && t.Count > 1 && !t[1].Is("INTO"))
                t.Insert(1, new Tok { Kind = TK.Word, Text = "INTO", Value = "INTO" });
            if (head == "DELETE" && t.Count > 1 && !t[1].Is("FROM"))
                t.Insert(1, new Tok { Kind = TK.Word, Text = "FROM", Value = "FROM" });
            if (head == "INSERT")
            {
                // INSERT INTO t (cols) (SELECT ...): SQLite takes the SELECT without the parentheses.
                int open = t.FindIndex(x => x.IsOp("("));
                if (open > 0 && open + 1 < t.Count)
                {
                    int close = Match(t, open);
                    int next = close + 1;
                    if (!t[open + 1].Is("SELECT") && next < t.Count && t[next].IsOp("(") && next + 1 < t.Count && t[next + 1].Is("SELECT") && Match(t, next) == t.Count - 1)
                    {
                        t.RemoveAt(t.Count - 1);
                        t.RemoveAt(next);
                    }
                }
            }
            if (head == "DELETE" && t.Count > 3 && t[1].Is("FROM") && t[2].IsName && t[3].Is("FROM"))
            {
                // DELETE alias FROM table alias JOIN ...: SQLite deletes by rowid from the joined rows.
                string alias = t[2].Value;
                string table = null;
                for (int k = 4; k + 1 < t.Count; k++)
                {
                    int a = t[k + 1].Is("AS") ? k + 2 : k + 1;
                    if (t[k].IsName && a < t.Count && t[a].IsName && string.Equals(t[a].Value, alias, StringComparison.OrdinalIgnoreCase))
                    {
                        table = Seq(t, k, k + 1);
                        break;
                    }
                }
                if (table != null)
                {
                    string rest = Seq(t, 4, t.Count);
                    tr.Sql = $"DELETE FROM {table} WHERE rowid IN (SELECT {Quote(alias)}.rowid FROM {rest})";
                    return tr;
                }
            }
            string returning = null;
            if (head == "INSERT" || head == "UPDATE" || head == "DELETE")
                returning = TakeOutput();
            tr.Sql = tr.Assign != null ? AssignmentSelect() : prefix + Seq(t, 0, t.Count) + (returning != null ? " RETURNING " + returning : "");
            return tr;
        }

        public Translation Expression(List<Tok> toks, int from = 0, int to = -1)
        {
            tr = new Translation();
            t = toks;
            tr.Sql = Seq(toks, from, to < 0 ? toks.Count : to);
            return tr;
        }

        private int FindDepth0(int from, string word)
        {
            int depth = 0;
            for (int i = from; i < t.Count; i++)
            {
                if (t[i].IsOp("(")) depth++;
                else if (t[i].IsOp(")")) depth--;
                else if (depth == 0 && t[i].Is(word)) return i;
            }
            return -1;
        }

        private static readonly HashSet<string> OnWords = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            "AND", "OR", "NOT", "IS", "NULL", "LIKE", "IN", "BETWEEN", "EXISTS", "CASE", "WHEN", "THEN", "ELSE", "END", "COLLATE"
        };

        /// <summary>
        /// JOIN (SELECT ... name ...) alias ON ... name ...: SQL Server looks a bare name of the ON clause up in the tables joined
        /// so far, SQLite in every table of the FROM, so a name that a later table also has is ambiguous there. A bare name that
        /// the derived table puts out is qualified with its alias.
        /// </summary>
        private static void QualifyJoinedNames(List<Tok> tk)
        {
            for (int j = 0; j + 1 < tk.Count; j++)
            {
                if (!tk[j].Is("JOIN") || !tk[j + 1].IsOp("(") || j + 2 >= tk.Count || !tk[j + 2].Is("SELECT")) continue;
                int close = Match(tk, j + 1);
                int k = close + 1;
                if (k < tk.Count && tk[k].Is("AS")) k++;
                if (k + 1 >= tk.Count || !tk[k].IsName || !tk[k + 1].Is("ON")) continue;
                Tok alias = tk[k];
                // the derived table's output names: an alias, or the last part of a column
                var names = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
                int depth = 0;
                for (int i = j + 3; i < close; i++)
                {
                    if (tk[i].IsOp("(")) depth++;
                    else if (tk[i].IsOp(")")) depth--;
                    else if (depth == 0 && (tk[i].IsOp(",") || tk[i].Is("FROM")) && tk[i - 1].IsName) names.Add(tk[i - 1].Value);
                    if (depth == 0 && tk[i].Is("FROM")) break;
                }
                depth = 0;
                for (int i = k + 2; i < tk.Count; i++)
                {
                    if (tk[i].IsOp("(")) depth++;
                    else if (tk[i].IsOp(")")) { if (--depth < 0) break; }
                    else if (depth == 0 && tk[i].Kind == TK.Word && (tk[i].Is("JOIN") || tk[i].Is("LEFT") || tk[i].Is("RIGHT") || tk[i].Is("INNER") || tk[i].Is("CROSS")
                        || tk[i].Is("FULL") || tk[i].Is("OUTER") || tk[i].Is("WHERE") || tk[i].Is("GROUP") || tk[i].Is("ORDER") || tk[i].Is("UNION"))) break;
                    else if (tk[i].IsName && !OnWords.Contains(tk[i].Value) && names.Contains(tk[i].Value) && !tk[i - 1].IsOp(".")
                        && !(i + 1 < tk.Count && (tk[i + 1].IsOp(".") || tk[i + 1].IsOp("("))))
                    {
                        tk.InsertRange(i, new[] { alias, new Tok { Kind = TK.Op, Text = ".", Value = "." } });
                        i += 2;
                    }
                }
            }
        }

        /// <summary>Finds the select list's items: type hints (CAST, CONVERT, COUNT, SCOPE_IDENTITY, variables) and @var = assignments.</summary>
        private void AnalyzeSelectList()
        {
            int i = 1;
            if (i < t.Count && (t[i].Is("DISTINCT") || t[i].Is("ALL"))) i++;
            if (i < t.Count && t[i].Is("TOP"))
            {
                i++;
                if (i < t.Count && t[i].IsOp("(")) i = Match(t, i) + 1; else i++;
                if (i < t.Count && t[i].Is("PERCENT")) i++;
                if (i + 1 < t.Count && t[i].Is("WITH") && t[i + 1].Is("TIES")) i += 2;
            }
            var items = new List<(int A, int B)>();
            int start = i, depth = 0;
            for (; i <= t.Count; i++)
            {
                if (i == t.Count || (depth == 0 && (t[i].IsOp(",") || t[i].Is("FROM") || t[i].Is("INTO") || t[i].Is("WHERE") || t[i].Is("GROUP") || t[i].Is("ORDER") || t[i].Is("UNION") || t[i].Is("HAVING") || t[i].Is("EXCEPT") || t[i].Is("INTERSECT") || t[i].Is("OPTION"))))
                {
                    items.Add((start, i));
                    if (i == t.Count || !t[i].IsOp(",")) break;
                    start = i + 1;
                    continue;
                }
                if (t[i].IsOp("(")) depth++;
                if (t[i].IsOp(")")) depth--;
            }
            bool star = false;
            var assign = new List<string>();
            var remove = new List<int>();
            foreach (var (a, b) in items)
            {
                if (b - a >= 3 && t[a].Kind == TK.Var && t[a + 1].IsOp("="))
                {
                    assign.Add(t[a].Value.ToLowerInvariant());
                    remove.Add(a);
                    tr.Hints.Add(null);
                    continue;
                }
                if (b - a >= 1 && (t[b - 1].IsOp("*"))) star = true;
                tr.Hints.Add(star ? null : Hint(a, b));
                bool sum = false;
                if (!star && tr.Hints[tr.Hints.Count - 1] == null && (IsNullOfColumn(a, b, out int close, out int argEnd) || (sum = IsSumOfColumn(a, b, out close, out argEnd))))
                {
                    if (sum) (tr.ProbeSums ??= new HashSet<int>()).Add(tr.Hints.Count - 1);
                    // ISNULL(column, ...) has the column's type, which SQLite names for the bare column only.
                    tr.Probe ??= new List<Tok>(t);
                    tr.ProbeColumns ??= new List<int>();
                    tr.ProbeColumns.Add(tr.Hints.Count - 1);
                    int shift = tr.Probe.Count - t.Count;
                    tr.Probe.RemoveRange(a + shift, close - a + 1);
                    tr.Probe.InsertRange(a + shift, t.GetRange(a + 2, argEnd - a - 2));
                }
            }
            if (assign.Count > 0)
            {
                tr.Assign = assign;
                assignItems = items;
            }
            else if (FindDepth0(0, "ORDER") >= 0)
            {
                // SQL Server resolves an ORDER BY name against the select list first; SQLite does so only for an alias,
                // so alias.column items get their column name as alias (ORDER BY [ID] after G.[ID] and a join with an ID).
                for (int k = items.Count - 1; k >= 0; k--)
                {
                    var (a, b) = items[k];
                    if (b - a >= 3 && t[b - 1].IsName && t[b - 2].IsOp("."))
                        t.InsertRange(b, new[] { new Tok { Kind = TK.Word, Text = "AS", Value = "AS" }, new Tok { Kind = TK.Quoted, Text = "[" + t[b - 1].Value + "]", Value = t[b - 1].Value } });
                }
            }
        }

        /// <summary>ISNULL(name, ...) [AS alias] as a select item, name a column (alias.column).</summary>
        private bool IsNullOfColumn(int a, int b, out int close, out int argEnd)
        {
            close = argEnd = -1;
            if (!t[a].Is("ISNULL") || a + 1 >= b || !t[a + 1].IsOp("(")) return false;
            close = Match(t, a + 1);
            if (close + 1 < b && !(t[close + 1].Is("AS") || t[close + 1].IsName)) return false;
            int k = a + 2;
            while (k + 2 < close && t[k].IsName && t[k + 1].IsOp(".")) k += 2;
            argEnd = k + 1;
            return t[k].IsName && argEnd < close && t[argEnd].IsOp(",");
        }

        /// <summary>SUM(name) [AS alias] as a select item, name a column (alias.column).</summary>
        private bool IsSumOfColumn(int a, int b, out int close, out int argEnd)
        {
            close = argEnd = -1;
            if (!t[a].Is("SUM") || a + 1 >= b || !t[a + 1].IsOp("(")) return false;
            close = Match(t, a + 1);
            if (close + 1 < b && !(t[close + 1].Is("AS") || t[close + 1].IsName)) return false;
            int k = a + 2;
            while (k + 2 < close && t[k].IsName && t[k + 1].IsOp(".")) k += 2;
            argEnd = k + 1;
            return t[k].IsName && argEnd == close;
        }

        private List<(int A, int B)> assignItems;
        private bool varsAsFunctions;

        /// <summary>
        /// SELECT @a = expr, ... FROM ...: T-SQL assigns row by row, so that @s = @s + Name gathers every row. Each item
        /// becomes __assign('@a', expr), and variables are read through __var('@a') so that each row sees the last value.
        /// </summary>
        private string AssignmentSelect()
        {
            varsAsFunctions = true;
            int first = assignItems[0].A, end = assignItems[assignItems.Count - 1].B;
            var head = new StringBuilder("SELECT");
            string limit = null;
            int i = 1;
            if (t[i].Is("DISTINCT") || t[i].Is("ALL")) head.Append(' ').Append(t[i++].Up);
            if (t[i].Is("TOP"))
            {
                i++;
                if (t[i].IsOp("(")) { int close = Match(t, i); limit = Seq(t, i + 1, close); }
                else limit = Seq(t, i, i + 1);
            }
            var items = assignItems.Select(it => t[it.A].Kind == TK.Var && t[it.A + 1].IsOp("=")
                ? $"__assign({Literal(t[it.A].Value.ToLowerInvariant())}, {Seq(t, it.A + 2, it.B)})"
                : Seq(t, it.A, it.B));
            return head + " " + string.Join(", ", items) + (end < t.Count ? " " + Seq(t, end, t.Count) : "") + (limit != null ? " LIMIT " + limit : "");
        }

        private SqlType Hint(int a, int b)
        {
            if (b <= a) return null;
            Tok f = t[a];
            string u = f.Up;
            if (f.Kind == TK.Var && (b - a == 1 || (b - a >= 2 && (t[a + 1].Is("AS") || t[a + 1].IsName))))
                return engine.VariableType(f.Value);
            // A text constant is text even when no row comes back ('Doc' AS [Type] ... UNION ALL ... of empty tables).
            if (f.Kind == TK.String && (b - a == 1 || (b - a >= 2 && (t[a + 1].Is("AS") || t[a + 1].IsName))))
                return SqlType.Of("nvarchar", 4000);
            if (f.Kind == TK.SysVar && (f.Value.Equals("@@IDENTITY", StringComparison.OrdinalIgnoreCase)))
                return SqlType.Of("decimal", precision: 38, scale: 0);
            if (f.Kind == TK.SysVar && (f.Value.Equals("@@VERSION", StringComparison.OrdinalIgnoreCase) || f.Value.Equals("@@SERVERNAME", StringComparison.OrdinalIgnoreCase)))
                return SqlType.Of("nvarchar", 300);
            if (u == "CASE")
            {
                // CASE ... THEN CAST(1 AS bit) ELSE CAST(0 AS bit) END: the type of its first CAST branch.
                int level = 0;
                for (int k = a + 1; k < b; k++)
                {
                    if (t[k].Is("CASE")) level++;
                    else if (t[k].Is("END")) { if (level == 0) break; level--; }
                    else if (level == 0 && (t[k].Is("THEN") || t[k].Is("ELSE")) && k + 2 < b && t[k + 2].IsOp("("))
                    {
                        int close2 = Match(t, k + 2);
                        SqlType branch = Hint(k + 1, close2 + 1);
                        if (branch != null) return branch;
                    }
                }
                return null;
            }
            if (u == null || a + 1 >= b || !t[a + 1].IsOp("(")) return null;
            int close = Match(t, a + 1);
            if (close + 1 < b && !(t[close + 1].Is("AS") || t[close + 1].IsName)) return null;
            switch (u)
            {
                case "SCOPE_IDENTITY": case "IDENT_CURRENT": return SqlType.Of("decimal", precision: 38, scale: 0);
                case "COUNT": case "OBJECT_ID": case "DB_ID": case "LEN": case "CHARINDEX": case "DATEDIFF": case "DATEPART": case "YEAR": case "MONTH": case "DAY": case "DATALENGTH": case "COL_LENGTH":
                    return SqlType.Of("int");
                case "COUNT_BIG": return SqlType.Of("bigint");
                case "GETDATE": case "GETUTCDATE": case "DATEADD": return SqlType.Of("datetime");
                case "SYSDATETIME": case "SYSUTCDATETIME": return SqlType.Of("datetime2", scale: 7);
                case "NEWID": return SqlType.Of("uniqueidentifier");
                case "SERVERPROPERTY": case "DB_NAME": case "OBJECT_NAME": return SqlType.Of("nvarchar", 128);
                case "CONVERT": case "TRY_CONVERT":
                    {
                        var p = new Parser("", t, a + 2);
                        return p.ReadType(out _);
                    }
                case "CAST": case "TRY_CAST":
                    {
                        int depth = 0;
                        for (int k = a + 2; k < close; k++)
                        {
                            if (t[k].IsOp("(")) depth++;
                            else if (t[k].IsOp(")")) depth--;
                            else if (depth == 0 && t[k].Is("AS"))
                                return new Parser("", t, k + 1).ReadType(out _);
                        }
                        return null;
                    }
                case "ISNULL": case "COALESCE":
                    {
                        int depth = 0;
                        for (int k = a + 2; k < close; k++)
                        {
                            if (t[k].IsOp("(")) depth++;
                            else if (t[k].IsOp(")")) depth--;
                            else if (depth == 0 && t[k].IsOp(",")) return Hint(a + 2, k);
                        }
                        return null;
                    }
            }
            return null;
        }

        /// <summary>Takes an OUTPUT INSERTED.x, DELETED.y clause out of INSERT/UPDATE/DELETE and gives it as a RETURNING list.</summary>
        private string TakeOutput()
        {
            int o = FindDepth0(1, "OUTPUT");
            if (o < 0) return null;
            int end = o + 1, depth = 0;
            while (end < t.Count)
            {
                if (t[end].IsOp("(")) depth++;
                if (t[end].IsOp(")")) depth--;
                if (depth == 0 && (t[end].Is("VALUES") || t[end].Is("SELECT") || t[end].Is("FROM") || t[end].Is("WHERE") || t[end].Is("DEFAULT") || t[end].Is("INTO"))) break;
                end++;
            }
            if (end < t.Count && t[end].Is("INTO"))
                throw new TSqlException(50000, "OUTPUT ... INTO is not supported by this SQL Server stand-in.");
            var items = new List<Tok>();
            for (int i = o + 1; i < end; i++)
            {
                if ((t[i].Is("INSERTED") || t[i].Is("DELETED")) && i + 1 < end && t[i + 1].IsOp("."))
                {
                    i++;
                    continue;
                }
                items.Add(t[i]);
            }
            t.RemoveRange(o, end - o);
            return Seq(items, 0, items.Count);
        }

        public static int Match(List<Tok> toks, int open)
        {
            int depth = 0;
            for (int i = open; i < toks.Count; i++)
            {
                if (toks[i].IsOp("(")) depth++;
                else if (toks[i].IsOp(")")) { depth--; if (depth == 0) return i; }
            }
            throw new TSqlException(102, "Incorrect syntax near '('.", 15);
        }

        private List<(int A, int B)> Args(List<Tok> tk, int open, int close)
        {
            var args = new List<(int, int)>();
            int depth = 0, start = open + 1;
            for (int i = open + 1; i < close; i++)
            {
                if (tk[i].IsOp("(")) depth++;
                else if (tk[i].IsOp(")")) depth--;
                else if (depth == 0 && tk[i].IsOp(",")) { args.Add((start, i)); start = i + 1; }
            }
            if (close > open + 1) args.Add((start, close));
            return args;
        }

        public static string Quote(string name) => "\"" + name.Replace("\"", "\"\"") + "\"";
        public static string Literal(string s) => s == null ? "NULL" : "'" + s.Replace("'", "''") + "'";

        /// <summary>Translates tokens [a, b) as one query level: TOP and OFFSET/FETCH become LIMIT at its end.</summary>
        /// <summary>
        /// A select list with T-SQL's "alias = expression" items: those become "expression AS alias". Gives the index where
        /// the list ends when it had such items (the list is then emitted), else the index it was given.
        /// </summary>
        private int AliasItems(List<Tok> tk, int i, int b, Action<string> emit)
        {
            var items = new List<(int A, int B)>();
            int start = i, depth = 0, k = i;
            for (; k <= b; k++)
            {
                if (k == b || (depth == 0 && (tk[k].IsOp(",") || tk[k].Is("FROM") || tk[k].Is("INTO") || tk[k].Is("WHERE") || tk[k].Is("GROUP") || tk[k].Is("ORDER") || tk[k].Is("UNION") || tk[k].Is("HAVING") || tk[k].Is("EXCEPT") || tk[k].Is("INTERSECT") || tk[k].Is("OPTION"))))
                {
                    items.Add((start, k));
                    if (k == b || !tk[k].IsOp(",")) break;
                    start = k + 1;
                    continue;
                }
                if (tk[k].IsOp("(")) depth++;
                if (tk[k].IsOp(")")) depth--;
            }
            bool IsAlias((int A, int B) it) => it.B - it.A >= 3 && tk[it.A].IsName && tk[it.A + 1].IsOp("=");
            if (!items.Any(IsAlias)) return i;
            emit(string.Join(", ", items.Select(it => IsAlias(it) ? Seq(tk, it.A + 2, it.B) + " AS " + Quote(tk[it.A].Value) : Seq(tk, it.A, it.B))));
            return k;
        }

        /// <summary>
        /// source [AS] s PIVOT (agg(value) FOR column IN ([a], [b])) [AS] p becomes a grouped subquery with one
        /// agg(CASE WHEN column = 'a' THEN value END) per listed value, grouped by the source's other columns.
        /// </summary>
        private List<Tok> Pivot(List<Tok> tk, int a, int b)
        {
            int depth = 0, at = -1;
            for (int k = a; k < b; k++)
            {
                if (tk[k].IsOp("(")) depth++;
                else if (tk[k].IsOp(")")) depth--;
                else if (depth == 0 && tk[k].Is("PIVOT") && k + 1 < b && tk[k + 1].IsOp("(")) { at = k; break; }
            }
            if (at < 0) return null;
            int j = at - 1;
            string sourceAlias = null;
            bool sourceBefore = j - 1 >= a && (tk[j - 1].Is("AS") || tk[j - 1].IsOp(")") || (tk[j - 1].IsName && !tk[j - 1].Is("FROM") && !tk[j - 1].Is("JOIN")));
            if (tk[j].IsName && sourceBefore) { sourceAlias = tk[j].Value; j--; }
            if (j >= a && tk[j].Is("AS")) j--;
            int srcStart;
            if (tk[j].IsOp(")"))
            {
                int level = 0;
                srcStart = j;
                for (; srcStart >= a; srcStart--)
                {
                    if (tk[srcStart].IsOp(")")) level++;
                    else if (tk[srcStart].IsOp("(")) { level--; if (level == 0) break; }
                }
            }
            else
            {
                srcStart = j;
                while (srcStart - 2 >= a && tk[srcStart - 1].IsOp(".") && tk[srcStart - 2].IsName) srcStart -= 2;
            }
            string source = Seq(tk, srcStart, j + 1);
            int open = at + 1, close = Match(tk, open);
            int forAt = tk.FindIndex(open, x => x.Is("FOR"));
            int inAt = tk.FindIndex(forAt, x => x.Is("IN"));
            // agg(value)
            string agg = tk[open + 1].Value;
            int aggClose = Match(tk, open + 2);
            string value = Seq(tk, open + 3, aggClose);
            string valueName = tk[aggClose - 1].Value;
            string column = Seq(tk, forAt + 1, inAt);
            string columnName = tk[inAt - 1].Value;
            int listClose = Match(tk, inAt + 1);
            var values = new List<string>();
            for (int k = inAt + 2; k < listClose; k++)
                if (tk[k].IsName || tk[k].Kind == TK.Number || tk[k].Kind == TK.String) values.Add(tk[k].Value);
            int after = close + 1;
            string alias = null;
            if (after < b && tk[after].Is("AS")) after++;
            if (after < b && tk[after].IsName && !tk[after].Is("LEFT") && !tk[after].Is("JOIN") && !tk[after].Is("INNER") && !tk[after].Is("WHERE") && !tk[after].Is("ORDER") && !tk[after].Is("GROUP") && !tk[after].Is("CROSS") && !tk[after].Is("RIGHT") && !tk[after].Is("FULL")) { alias = tk[after].Value; after++; }
            var grouping = engine.ColumnsOf($"SELECT * FROM {source}{(sourceAlias != null ? " AS " + Quote(sourceAlias) : "")}")
                .Where(c => !c.Equals(valueName, StringComparison.OrdinalIgnoreCase) && !c.Equals(columnName, StringComparison.OrdinalIgnoreCase))
                .Select(Quote).ToList();
            string from = source + (sourceAlias != null ? " AS " + Quote(sourceAlias) : "");
            string select = string.Join(", ", grouping.Concat(values.Select(v => $"{agg}(CASE WHEN {column} = {Literal(v)} THEN {value} END) AS {Quote(v)}")));
            string raw = $"(SELECT {select} FROM {from}{(grouping.Count > 0 ? " GROUP BY " + string.Join(", ", grouping) : "")}) AS {Quote(alias ?? "pvt")}";
            var result = tk.GetRange(a, srcStart - a);
            result.Add(new Tok { Kind = TK.Raw, Text = raw, Value = raw });
            result.AddRange(tk.GetRange(after, b - after));
            return result;
        }

        /// <summary>SELECT expr FROM ... FOR XML PATH(''): the rows' text joined, as group_concat gives it.</summary>
        private string ForXmlPath(List<Tok> tk, int a, int b)
        {
            if (b - a < 6 || !tk[a].Is("SELECT")) return null;
            int depth = 0, forAt = -1, from = -1;
            for (int k = a; k < b; k++)
            {
                if (tk[k].IsOp("(")) depth++;
                else if (tk[k].IsOp(")")) depth--;
                else if (depth == 0 && from < 0 && tk[k].Is("FROM")) from = k;
                else if (depth == 0 && tk[k].Is("FOR") && k + 3 < b && tk[k + 1].Is("XML") && tk[k + 2].Is("PATH")) { forAt = k; break; }
            }
            if (forAt < 0 || from < 0) return null;
            var inner = tk.GetRange(a, from - a);
            inner.Add(new Tok { Kind = TK.Raw, Text = "AS \"__x\"", Value = "" });
            inner.AddRange(tk.GetRange(from, forAt - from));
            return $"SELECT group_concat(\"__x\", '') FROM ({Seq(inner, 0, inner.Count)})";
        }

        public string Seq(List<Tok> tk, int a, int b)
        {
            var pivoted = Pivot(tk, a, b);
            if (pivoted != null)
                return Seq(pivoted, 0, pivoted.Count);
            string joined = ForXmlPath(tk, a, b);
            if (joined != null)
                return joined;
            var sb = new StringBuilder();
            string limit = null, offset = null;
            bool lastText = false;
            string lastName = null;
            void Emit(string s) { if (sb.Length > 0) sb.Append(' '); sb.Append(s); }
            int i = a;
            while (i < b)
            {
                Tok x = tk[i];
                bool wasText = lastText;
                string wasName = lastName;
                lastText = false;
                lastName = null;
                switch (x.Kind)
                {
                    case TK.String:
                        Emit(ComparedWithDate(tk, i, a, b) ? $"__convert('datetime', {Literal(x.Value)}, NULL)" : Literal(x.Value));
                        lastText = true;
                        i++;
                        continue;
                    case TK.Number:
                        Emit(x.Text);
                        i++;
                        continue;
                    case TK.Hex:
                        Emit(x.Value.Length == 0 ? "X''" : "X'" + (x.Value.Length % 2 == 1 ? "0" : "") + x.Value + "'");
                        i++;
                        continue;
                    case TK.Var:
                        {
                            string v = x.Value.ToLowerInvariant();
                            string read = v;
                            if (varsAsFunctions)
                                read = $"__var({Literal(v)})";
                            else
                                tr.Vars.Add(v);
                            Emit(ComparedWithDate(tk, i, a, b) ? $"__convert('datetime', {read}, NULL)" : read);
                            lastText = engine.VariableType(v)?.IsText == true;
                            i++;
                            continue;
                        }
                    case TK.SysVar:
                        Emit(SysVar(x.Value));
                        i++;
                        continue;
                    case TK.Raw:
                        Emit(x.Text);
                        i++;
                        continue;
                    case TK.Semi:
                        i++;
                        continue;
                    case TK.Op:
                        if (x.Text == "(")
                        {
                            int close = Match(tk, i);
                            if (i + 1 < close && TableHints.Contains(tk[i + 1].Value ?? "") && (tk[i + 1].Kind == TK.Word))
                            {
                                i = close + 1;
                                continue;
                            }
                            Emit("(" + Seq(tk, i + 1, close) + ")");
                            lastText = wasText;
                            i = close + 1;
                            continue;
                        }
                        if (x.Text == "+")
                        {
                            bool nextText = i + 1 < b && (tk[i + 1].Kind == TK.String || TextCast(tk, i + 1) || TextOperand(tk, i + 1, b));
                            wasText |= wasName != null && IsTextColumn(wasName);
                            if (!wasText && i > a && tk[i - 1].Is("END"))
                            {
                                // CASE ... THEN 'x' ... END + ...: a CASE that gives text
                                int k = i - 2, level = 0;
                                for (; k >= a; k--)
                                {
                                    if (tk[k].Is("END")) level++;
                                    else if (tk[k].Is("CASE")) { if (level == 0) break; level--; }
                                    else if (level == 0 && tk[k].Kind == TK.String && (tk[k - 1].Is("THEN") || tk[k - 1].Is("ELSE"))) { wasText = true; break; }
                                }
                            }
                            Emit(wasText || nextText ? "||" : "+");
                            i++;
                            continue;
                        }
                        if (x.Text == "!<") { Emit(">="); i++; continue; }
                        if (x.Text == "!>") { Emit("<="); i++; continue; }
                        Emit(x.Text);
                        i++;
                        continue;
                }
                // Words and [quoted] names
                string u = x.Kind == TK.Word ? x.Up : null;
                if (u != null && i + 1 < b && tk[i + 1].IsOp("(") && !(i + 2 < b && TableHints.Contains(tk[i + 2].Value ?? "") && tk[i + 2].Kind == TK.Word) && IsFunctionPosition(tk, i))
                {
                    int close = Match(tk, i + 1);
                    Emit(Function(tk, i, close, out lastText));
                    i = close + 1;
                    continue;
                }
                if (u == "SELECT")
                {
                    Emit("SELECT");
                    i++;
                    if (i < b && (tk[i].Is("DISTINCT") || tk[i].Is("ALL"))) { Emit(tk[i].Up); i++; }
                    if (i < b && tk[i].Is("TOP"))
                    {
                        i++;
                        if (tk[i].IsOp("(")) { int close = Match(tk, i); limit = Seq(tk, i + 1, close); i = close + 1; }
                        else { limit = Seq(tk, i, i + 1); i++; }
                        if (i < b && tk[i].Is("PERCENT")) i++;
                        if (i + 1 < b && tk[i].Is("WITH") && tk[i + 1].Is("TIES")) i += 2;
                    }
                    i = AliasItems(tk, i, b, Emit);
                    continue;
                }
                if (u == "WITH" && i + 1 < b && tk[i + 1].IsOp("(") && i + 2 < b && TableHints.Contains(tk[i + 2].Value ?? ""))
                {
                    i = Match(tk, i + 1) + 1;
                    continue;
                }
                if (u == "OFFSET" && i + 1 < b)
                {
                    int k = i + 1;
                    while (k < b && !tk[k].Is("ROWS") && !tk[k].Is("ROW")) k++;
                    if (k < b)
                    {
                        offset = Seq(tk, i + 1, k);
                        i = k + 1;
                        if (i < b && tk[i].Is("FETCH"))
                        {
                            int m = i + 2;
                            int n = m;
                            while (n < b && !tk[n].Is("ROWS") && !tk[n].Is("ROW")) n++;
                            limit = Seq(tk, m, n);
                            i = n + 1;
                            if (i < b && tk[i].Is("ONLY")) i++;
                        }
                        continue;
                    }
                }
                if (u == "COLLATE" && i + 1 < b)
                {
                    string c = tk[i + 1].Value;
                    Emit(c.IndexOf("_CS_", StringComparison.OrdinalIgnoreCase) >= 0 || c.EndsWith("_BIN", StringComparison.OrdinalIgnoreCase) || c.EndsWith("_BIN2", StringComparison.OrdinalIgnoreCase) ? "COLLATE BINARY" : "COLLATE NOCASE");
                    i += 2;
                    continue;
                }
                if (u == "CURRENT_TIMESTAMP") { Emit(NowLocal); i++; continue; }
                if (u == "OPTION" && i + 1 < b && tk[i + 1].IsOp("(")) { i = Match(tk, i + 1) + 1; continue; }
                // Multi-part names: db.dbo.table, dbo.table, sys.objects, alias.column, alias.*
                var parts = new List<Tok> { x };
                int j = i + 1;
                while (j + 1 < b + 1 && j < b && tk[j].IsOp("."))
                {
                    if (j + 1 < b && (tk[j + 1].IsName)) { parts.Add(tk[j + 1]); j += 2; }
                    else if (j + 1 < b && tk[j + 1].IsOp(".")) { parts.Add(null); j += 1; }
                    else if (j + 1 < b && tk[j + 1].IsOp("*")) { parts.Add(new Tok { Kind = TK.Op, Text = "*", Value = "*" }); j += 2; break; }
                    else break;
                }
                Emit(Name(parts));
                lastName = parts.Count > 0 && parts[parts.Count - 1] != null && parts[parts.Count - 1].IsName ? parts[parts.Count - 1].Value : null;
                i = j;
            }
            if (limit != null) Emit("LIMIT " + limit);
            else if (offset != null) Emit("LIMIT -1");
            if (offset != null) Emit("OFFSET " + offset);
            return sb.ToString();
        }

        /// <summary>
        /// A string or variable compared with a datetime column (col = 'yyyy-MM-ddTHH:mm:ss', @p <= col, col BETWEEN @a AND @b):
        /// SQL Server converts it to datetime, here to the text form the column keeps its dates in.
        /// </summary>
        private bool ComparedWithDate(List<Tok> tk, int i, int a, int b)
        {
            static bool Comparison(Tok x) => x.Kind == TK.Op && x.Text is "=" or "<>" or "!=" or "<" or ">" or "<=" or ">=" or "!<" or "!>";
            bool Arithmetic(int k) => k >= a && k < b && tk[k].Kind == TK.Op && tk[k].Text is "+" or "-" or "*" or "/" or "%" or "||" or ".";
            bool DateColumn(int k) => k >= a && k < b && tk[k].IsName && ColumnType(tk[k].Value) is "datetime" or "datetime2";
            if (Arithmetic(i - 1) || Arithmetic(i + 1)) return false;
            // column op x, column [NOT] BETWEEN x AND y
            int op = i - 1;
            if (op - 2 >= a && tk[op].Is("AND") && tk[op - 2].Is("BETWEEN")) op -= 2;
            if (op >= a && tk[op].Is("BETWEEN"))
                return DateColumn(op - 1) || op - 1 >= a && tk[op - 1].Is("NOT") && DateColumn(op - 2);
            if (op >= a && Comparison(tk[op]) && DateColumn(op - 1)) return true;
            // x op column
            if (i + 2 < b && Comparison(tk[i + 1]))
            {
                int j = i + 2;
                while (j + 2 < b && tk[j].IsName && tk[j + 1].IsOp(".") && tk[j + 2].IsName) j += 2;
                return DateColumn(j) && !(j + 1 < b && (tk[j + 1].IsOp("(") || Arithmetic(j + 1)));
            }
            return false;
        }

        private static bool IsFunctionPosition(List<Tok> tk, int i)
        {
            // A name followed by ( is a function unless it is a table or column list: INSERT INTO t (...), CREATE TABLE t (...), REFERENCES t(...), ON t(...)
            if (i == 0) return true;
            Tok prev = tk[i - 1];
            string pu = prev.Up;
            if (pu == "INTO" || pu == "TABLE" || pu == "REFERENCES" || pu == "INDEX" || pu == "VIEW") return false;
            // ON t(...) names a table after CREATE INDEX/STATISTICS name; after a JOIN, ON F(...) is a function.
            if (pu == "ON") return !(i >= 3 && (tk[i - 3].Is("INDEX") || tk[i - 3].Is("STATISTICS")));
            if (prev.IsOp(".")) return false;
            return true;
        }

        /// <summary>A variable of a character type, or a column (alias.column) that the database declares with one.</summary>
        private bool TextOperand(List<Tok> tk, int i, int b)
        {
            if (tk[i].Kind == TK.Var) return engine.VariableType(tk[i].Value)?.IsText == true;
            if (!tk[i].IsName || (i + 1 < b && tk[i + 1].IsOp("("))) return false;
            int j = i;
            while (j + 2 < b && tk[j + 1].IsOp(".") && tk[j + 2].IsName) j += 2;
            return IsTextColumn(tk[j].Value);
        }

        private static readonly HashSet<string> TextFunctions = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            "LEFT", "RIGHT", "SUBSTRING", "REPLACE", "LTRIM", "RTRIM", "UPPER", "LOWER", "CONCAT", "FORMAT", "STR", "QUOTENAME", "DB_NAME", "OBJECT_NAME"
        };

        /// <summary>An expression that gives text: a string, a character variable or column, a cast to a character type, a function of text.</summary>
        private bool TextExpression(List<Tok> tk, int a, int b)
        {
            for (int k = a; k < b; k++)
            {
                if (tk[k].Kind == TK.String || TextCast(tk, k) || TextOperand(tk, k, b)) return true;
                if (tk[k].Is("CASE"))
                {
                    // CASE ... THEN 'x' ... END: a CASE that gives text (the strings of its conditions do not count)
                    int level = 0;
                    for (k++; k < b; k++)
                    {
                        if (tk[k].Is("CASE")) level++;
                        else if (tk[k].Is("END")) { if (level == 0) break; level--; }
                        else if (level == 0 && (tk[k].Is("THEN") || tk[k].Is("ELSE")) && k + 1 < b && tk[k + 1].Kind == TK.String) return true;
                    }
                    continue;
                }
                if (tk[k].IsName && k + 1 < b && tk[k + 1].IsOp("("))
                {
                    int close = Match(tk, k + 1);
                    if (TextFunctions.Contains(tk[k].Value)) return true;
                    if (tk[k].Is("ISNULL") || tk[k].Is("COALESCE"))
                    {
                        var args = Args(tk, k + 1, close);
                        if (args.Count > 0 && TextExpression(tk, args[0].A, args[0].B)) return true;
                    }
                    k = close;
                }
                else if (tk[k].IsOp("(") && k + 1 < b && tk[k + 1].Is("SELECT"))
                    k = Match(tk, k);
            }
            return false;
        }

        /// <summary>A number, or a variable or column of a type other than a character one.</summary>
        private bool NonTextOperand(List<Tok> tk, int a, int b)
        {
            if (b - a == 1 && tk[a].Kind == TK.Number) return true;
            if (b - a == 1 && tk[a].Kind == TK.Var) return engine.VariableType(tk[a].Value) is SqlType type && !type.IsText;
            int j = a;
            while (j + 2 < b && tk[j].IsName && tk[j + 1].IsOp(".") && tk[j + 2].IsName) j += 2;
            return j + 1 == b && tk[j].IsName && ColumnType(tk[j].Value) is string column && column != "nvarchar";
        }

        private Dictionary<string, string> columnTypes;
        private string ColumnType(string name) => name != null && (columnTypes ??= engine.ColumnTypes()).TryGetValue(name, out string type) ? type : null;
        private bool IsTextColumn(string name) => ColumnType(name) == "nvarchar";

        private bool TextCast(List<Tok> tk, int i)
        {
            if (!(tk[i].Is("CAST") || tk[i].Is("CONVERT")) || i + 1 >= tk.Count || !tk[i + 1].IsOp("(")) return false;
            int close = Match(tk, i + 1);
            for (int k = i + 2; k < close; k++)
                if (tk[k].Is("NVARCHAR") || tk[k].Is("VARCHAR") || tk[k].Is("NCHAR") || tk[k].Is("CHAR")) return true;
            return false;
        }

        private string SysVar(string name)
        {
            switch (name.ToUpperInvariant())
            {
                case "@@IDENTITY": return "last_insert_rowid()";
                case "@@VERSION": return Literal(Server.Version);
                case "@@SERVERNAME": return "'LOCALHOST'";
                case "@@SPID": return engine.Spid.ToString();
                case "@@LANGID": return "0";
                case "@@LANGUAGE": return "'us_english'";
                case "@@DATEFIRST": return "7";
                case "@@MAX_PRECISION": return "38";
                case "@@ROWCOUNT": tr.Vars.Add("@__rowcount"); return "@__rowcount";
                case "@@ERROR": tr.Vars.Add("@__error"); return "@__error";
                case "@@TRANCOUNT": tr.Vars.Add("@__trancount"); return "@__trancount";
                case "@@FETCH_STATUS": return "-1";
                default: throw new TSqlException(137, $"Must declare the scalar variable \"{name}\".", 15);
            }
        }

        /// <summary>Resolves a multi-part name to its SQLite form.</summary>
        private string Name(List<Tok> parts)
        {
            if (parts.Count == 1)
            {
                Tok x = parts[0];
                string v = x.Value;
                if (v.StartsWith("#")) return "temp." + Quote(v);
                string lower = v.ToLowerInvariant();
                if (lower == "sysindexes" || lower == "sysobjects" || lower == "syscolumns" || lower == "sysdatabases" || lower == "syscomments")
                {
                    if (lower == "sysdatabases") tr.NeedsDatabases = true;
                    return "sys_" + lower;
                }
                return x.Kind == TK.Word ? v : Quote(v);
            }
            string first = parts[0]?.Value ?? "";
            // schema.object
            if (parts.Count == 2)
            {
                if (first.Equals("sys", StringComparison.OrdinalIgnoreCase)) return SysView(parts[1].Value);
                if (first.Equals("INFORMATION_SCHEMA", StringComparison.OrdinalIgnoreCase)) return "INFORMATION_SCHEMA_" + parts[1].Value.ToUpperInvariant();
                if (first.Equals("dbo", StringComparison.OrdinalIgnoreCase)) return Name(parts.GetRange(1, 1));
                return Part(parts[0]) + "." + Part(parts[1]);
            }
            if (parts.Count == 3)
            {
                string schema = parts[1]?.Value ?? "dbo";
                if (schema.Equals("sys", StringComparison.OrdinalIgnoreCase)) return SysView(parts[2].Value);
                if (schema.Equals("INFORMATION_SCHEMA", StringComparison.OrdinalIgnoreCase)) return "INFORMATION_SCHEMA_" + parts[2].Value.ToUpperInvariant();
                if (schema.Equals("dbo", StringComparison.OrdinalIgnoreCase))
                {
                    if (first.Equals(engine.Database, StringComparison.OrdinalIgnoreCase)) return Name(parts.GetRange(2, 1));
                    tr.Attach.Add(first);
                    return Quote(engine.AttachName(first)) + "." + Part(parts[2]);
                }
                // alias/table.column with a leading schema: dbo.t.col
                if (first.Equals("dbo", StringComparison.OrdinalIgnoreCase)) return Part(parts[1]) + "." + Part(parts[2]);
                return string.Join(".", parts.Select(Part));
            }
            // db.dbo.table.column
            return Part(parts[parts.Count - 2]) + "." + Part(parts[parts.Count - 1]);
        }

        private string SysView(string name)
        {
            string lower = name.ToLowerInvariant();
            if (lower == "databases" || lower == "sysdatabases") tr.NeedsDatabases = true;
            return "sys_" + lower;
        }

        private static string Part(Tok x) => x == null ? "" : x.Kind == TK.Op ? x.Text : x.Kind == TK.Quoted ? Quote(x.Value) : x.Value;

        private string Function(List<Tok> tk, int i, int close, out bool isText)
        {
            string u = tk[i].Up;
            var args = Args(tk, i + 1, close);
            string Arg(int k) => Seq(tk, args[k].A, args[k].B);
            isText = false;
            switch (u)
            {
                case "GETDATE": case "SYSDATETIME": return NowLocal;
                case "GETUTCDATE": case "SYSUTCDATETIME": return NowUtc;
                case "SCOPE_IDENTITY": return "last_insert_rowid()";
                case "IDENT_CURRENT": return $"(SELECT seq FROM main.sqlite_sequence WHERE name = __objname({Arg(0)}) COLLATE NOCASE)";
                case "OBJECT_ID": return $"(SELECT object_id FROM sys_objects WHERE name = __objname({Arg(0)}))";
                case "OBJECT_NAME": return $"(SELECT name FROM sys_objects WHERE object_id = ({Arg(0)}))";
                case "DB_ID":
                    tr.NeedsDatabases = true;
                    return $"(SELECT database_id FROM sys_databases WHERE name = {(args.Count == 0 ? Literal(engine.Database) : "__objname(" + Arg(0) + ")")})";
                case "DB_NAME":
                    if (args.Count == 0) { isText = true; return Literal(engine.Database); }
                    tr.NeedsDatabases = true;
                    return $"(SELECT name FROM sys_databases WHERE database_id = ({Arg(0)}))";
                case "COL_LENGTH":
                    return $"(SELECT __col_length(type) FROM pragma_table_info(__objname({Arg(0)})) WHERE name = ({Arg(1)}) COLLATE NOCASE)";
                case "CAST": case "TRY_CAST":
                    {
                        int depth = 0;
                        for (int k = i + 2; k < close; k++)
                        {
                            if (tk[k].IsOp("(")) depth++;
                            else if (tk[k].IsOp(")")) depth--;
                            else if (depth == 0 && tk[k].Is("AS"))
                            {
                                new Parser("", tk, k + 1).ReadType(out string typeText);
                                isText = SqlType.Parse(typeText)?.IsText == true;
                                return $"{(u == "CAST" ? "__convert" : "__try_convert")}({Literal(typeText)}, {Seq(tk, i + 2, k)}, NULL)";
                            }
                        }
                        throw new TSqlException(102, "Incorrect syntax near 'CAST'.", 15);
                    }
                case "CONVERT": case "TRY_CONVERT":
                    {
                        var parser = new Parser("", tk, args[0].A);
                        parser.ReadType(out string typeText);
                        isText = SqlType.Parse(typeText)?.IsText == true;
                        return $"{(u == "CONVERT" ? "__convert" : "__try_convert")}({Literal(typeText)}, {Arg(1)}, {(args.Count > 2 ? Arg(2) : "NULL")})";
                    }
                case "DATEADD": case "DATEDIFF": case "DATEPART": case "DATENAME":
                    {
                        string part = Literal(tk[args[0].A].Value.ToLowerInvariant());
                        var rest = args.Skip(1).Select(a => Seq(tk, a.A, a.B));
                        return $"__{u.ToLowerInvariant()}({part}, {string.Join(", ", rest)})";
                    }
                case "YEAR": case "MONTH": case "DAY":
                    return $"__datepart({Literal(u.ToLowerInvariant())}, {Arg(0)})";
                case "USER_NAME": case "SUSER_SNAME": case "SUSER_NAME": case "CURRENT_USER": case "SYSTEM_USER":
                    isText = true;
                    return Literal(engine.Login);
                case "HOST_NAME": isText = true; return Literal(engine.HostName);
                case "APP_NAME": isText = true; return Literal(engine.AppName);
                case "ERROR_MESSAGE": case "ERROR_NUMBER": case "ERROR_SEVERITY": case "ERROR_STATE": case "ERROR_LINE": case "ERROR_PROCEDURE":
                    {
                        string v = "@__" + u.ToLowerInvariant();
                        tr.Vars.Add(v);
                        return v;
                    }
            }
            string name = Renamed.TryGetValue(u, out string r) ? r : tk[i].Value;
            // ISNULL gives its first argument's type: text when that is text, or when that is of no known type and the replacement is a string.
            isText = u == "ISNULL" && args.Count > 1 && (TextExpression(tk, args[0].A, args[0].B) || tk[args[1].A].Kind == TK.String && !NonTextOperand(tk, args[0].A, args[0].B)) || u == "LEFT" || u == "RIGHT" || u == "SUBSTRING" || u == "REPLACE" || u == "LTRIM" || u == "RTRIM" || u == "UPPER" || u == "LOWER" || u == "CONCAT" || u == "FORMAT" || u == "STR";
            return name + "(" + Seq(tk, i + 2, close) + ")";
        }
    }
}
