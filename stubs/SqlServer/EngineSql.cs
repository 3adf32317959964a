// Stands in for Microsoft SQL Server: runs the plain statements on SQLite (DDL forms SQLite does not
// take are rewritten here), builds result sets with SQL Server column types, and maps SQLite errors
// to SQL Server error numbers.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using SQLitePCL;

namespace SqlServerStandIn
{
    public partial class Engine
    {
        private long lastChanges;

        private void RunStatement(List<Tok> toks, List<Output> outputs)
        {
            if (toks.Count == 0) return;
            string head = toks[0].Up;
            string second = toks.Count > 1 ? toks[1].Up : null;
            if (toks[0].Kind != TK.Word)
                throw new TSqlException(102, $"Incorrect syntax near '{toks[0].Text}'.", 15);
            switch (head)
            {
                case "CREATE":
                    {
                        int k = 1;
                        bool unique = false;
                        while (k < toks.Count && (toks[k].Is("UNIQUE") || toks[k].Is("CLUSTERED") || toks[k].Is("NONCLUSTERED")))
                        {
                            unique |= toks[k].Is("UNIQUE");
                            k++;
                        }
                        string what = k < toks.Count ? toks[k].Up : null;
                        switch (what)
                        {
                            case "DATABASE":
                                if (tranCount > 0)
                                    throw new TSqlException(226, "CREATE DATABASE statement not allowed within multi-statement transaction.");
                                server.CreateDatabase(toks[k + 1].Value);
                                Done(outputs);
                                return;
                            case "TABLE": CreateTable(toks, k + 1); Done(outputs); return;
                            case "INDEX": CreateIndex(toks, k + 1, unique); Done(outputs); return;
                            case "STATISTICS": CreateStatistics(toks, k + 1); Done(outputs); return;
                            case "VIEW": CreateView(toks, k + 1, false); Done(outputs); return;
                            case "SCHEMA": case "LOGIN": case "USER": case "ROLE": Done(outputs); return;
                            case "FUNCTION": case "TRIGGER": case "TYPE": case "SYNONYM":
                                throw new TSqlException(50000, $"CREATE {what} is not supported by this SQL Server stand-in.");
                        }
                        break;
                    }
                case "ALTER":
                    switch (second)
                    {
                        case "TABLE": AlterTable(toks); Done(outputs); return;
                        case "VIEW": CreateView(toks, 2, true); Done(outputs); return;
                        case "DATABASE": case "INDEX": case "LOGIN": case "USER": case "ROLE": case "AUTHORIZATION": Done(outputs); return;
                    }
                    break;
                case "DROP":
                    Drop(toks);
                    Done(outputs);
                    return;
                case "TRUNCATE":
                    {
                        string table = new Translator(this).Expression(toks, 2).Sql;
                        Raw("DELETE FROM " + table);
                        Scalar("DELETE FROM main.sqlite_sequence WHERE name = __objname(@t)", ("@t", toks.Last().Value));
                        Done(outputs);
                        return;
                    }
                case "UPDATE":
                    if (second == "STATISTICS") { Done(outputs); return; }
                    break;
                case "DBCC" when second == "CHECKDB":
                    {
                        // CHECKDB is SQLite's integrity check of the database file.
                        var problems = Query(new Translation { Sql = "PRAGMA main.integrity_check" }, out _, out _).Select(r => Convert.ToString(r[0], CultureInfo.InvariantCulture)).ToList();
                        if (problems.Count == 1 && problems[0] == "ok")
                            outputs.Add(new InfoOutput { Message = $"CHECKDB found 0 allocation errors and 0 consistency errors in database '{Database}'." });
                        else
                            throw new TSqlException(8939, $"CHECKDB found consistency errors in database '{Database}': {string.Join("; ", problems)}");
                        Done(outputs);
                        return;
                    }
                case "DBCC": case "GRANT": case "DENY": case "REVOKE": case "CHECKPOINT": case "WAITFOR": case "DISABLE": case "ENABLE":
                    Done(outputs);
                    return;
                case "MERGE":
                    MergeInsert(toks, outputs);
                    return;
                case "BACKUP": case "RESTORE": case "GOTO": case "OPEN": case "FETCH": case "CLOSE": case "DEALLOCATE":
                    throw new TSqlException(50000, $"{head} is not supported by this SQL Server stand-in.");
            }
            Translation tr = new Translator(this).Statement(toks);
            var rows = Query(tr, out List<string> names, out List<string> decls);
            if (fmtOnly && tr.Cmd == 0xC1)
                rows.Clear();
            if (tr.Assign != null)
            {
                // The values were assigned row by row by __assign while the query ran.
                rowCount = rows.Count;
                outputs.Add(new CountOutput { Cmd = 0xC1, Count = rows.Count, HasCount = !noCount });
                return;
            }
            if (names.Count > 0)
            {
                if (tr.Probe != null) ProbeHints(tr);
                outputs.Add(BuildResult(names, decls, rows, tr.Hints));
                if (browseTable) BrowseInfo((ResultOutput)outputs[outputs.Count - 1], tr.Sql);
                rowCount = rows.Count;
                if (tr.Cmd == 0xC1 || tr.Cmd == 0) return;
            }
            if (tr.Cmd == 0xC3 || tr.Cmd == 0xC4 || tr.Cmd == 0xC5)
            {
                rowCount = lastChanges;
                outputs.Add(new CountOutput { Cmd = tr.Cmd, Count = lastChanges, HasCount = !noCount });
            }
            else
                Done(outputs);
        }

        /// <summary>ISNULL(column, ...) has the column's type: the statement with the bare columns in their place is prepared, and SQLite names their declared types.</summary>
        private void ProbeHints(Translation tr)
        {
            long changes = lastChanges;
            try
            {
                List<string> declared = ColumnsOf(new Translator(this).Statement(tr.Probe).Sql, declared: true);
                foreach (int c in tr.ProbeColumns)
                    if (c < declared.Count && c < tr.Hints.Count)
                        tr.Hints[c] = SqlType.Parse(declared[c]) is SqlType d && d.Name == "decimal" && tr.ProbeSums?.Contains(c) == true
                            ? SqlType.Of("decimal", precision: 38, scale: d.Scale) : SqlType.Parse(declared[c]);
            }
            catch (TSqlException) { }
            finally { lastChanges = changes; }
        }

        /// <summary>
        /// MERGE t USING (VALUES (...), (...)) AS i (cols) ON 1=0 WHEN NOT MATCHED THEN INSERT (cols) VALUES (i.col...) OUTPUT ...:
        /// the insert-only MERGE that EF Core sends for several new rows, run as one INSERT ... RETURNING per source row.
        /// </summary>
        private void MergeInsert(List<Tok> toks, List<Output> outputs)
        {
            Exception unsupported() => new TSqlException(50000, "Only the insert-only MERGE (ON 1=0 WHEN NOT MATCHED THEN INSERT) is supported by this SQL Server stand-in.");
            int i = 1;
            if (toks[i].Is("INTO")) i++;
            var target = new List<Tok>();
            while (i < toks.Count && !toks[i].Is("USING") && !toks[i].Is("WITH") && !toks[i].Is("AS")) target.Add(toks[i++]);
            while (i < toks.Count && !toks[i].Is("USING")) i++;
            i++;
            if (i >= toks.Count || !toks[i].IsOp("(") || !toks[i + 1].Is("VALUES")) throw unsupported();
            int close = Translator.Match(toks, i);
            var rows = SplitArgs(toks.GetRange(i + 2, close - i - 2)).Select(r => r.GetRange(1, r.Count - 2)).Select(SplitArgs).ToList();
            i = close + 1;
            if (toks[i].Is("AS")) i++;
            string alias = toks[i++].Value;
            int colsClose = Translator.Match(toks, i);
            var sourceCols = SplitArgs(toks.GetRange(i + 1, colsClose - i - 1)).Select(c => c[0].Value).ToList();
            i = colsClose + 1;
            if (!(toks[i].Is("ON") && toks[i + 1].Text == "1" && toks[i + 2].IsOp("=") && toks[i + 3].Text == "0")) throw unsupported();
            i += 4;
            int insert = toks.FindIndex(i, x => x.Is("INSERT"));
            if (insert < 0 || toks.Skip(i).Take(insert - i).Any(x => x.Is("MATCHED") && !toks[toks.IndexOf(x) - 1].Is("NOT"))) throw unsupported();
            int output = toks.FindIndex(insert, x => x.Is("OUTPUT"));
            var insertPart = toks.GetRange(insert + 1, (output < 0 ? toks.Count : output) - insert - 1);
            var outputItems = output < 0 ? new List<List<Tok>>() : SplitArgs(toks.GetRange(output + 1, toks.Count - output - 1));
            if (outputItems.Any(o => o.Any(x => x.Is("INTO")))) throw unsupported();

            List<Tok> Substitute(List<Tok> src, List<List<Tok>> row)
            {
                var result = new List<Tok>();
                for (int k = 0; k < src.Count; k++)
                {
                    int col = k + 2 < src.Count && src[k].IsName && string.Equals(src[k].Value, alias, StringComparison.OrdinalIgnoreCase) && src[k + 1].IsOp(".")
                        ? sourceCols.FindIndex(c => string.Equals(c, src[k + 2].Value, StringComparison.OrdinalIgnoreCase)) : -1;
                    if (col < 0) { result.Add(src[k]); continue; }
                    result.Add(new Tok { Kind = TK.Op, Text = "(", Value = "(" });
                    result.AddRange(row[col]);
                    result.Add(new Tok { Kind = TK.Op, Text = ")", Value = ")" });
                    k += 2;
                }
                return result;
            }

            ResultOutput combined = null;
            long count = 0;
            foreach (var row in rows)
            {
                var stmt = new List<Tok> { new Tok { Kind = TK.Word, Text = "INSERT", Value = "INSERT" }, new Tok { Kind = TK.Word, Text = "INTO", Value = "INTO" } };
                stmt.AddRange(target);
                stmt.AddRange(Substitute(insertPart, row));
                if (outputItems.Count > 0)
                {
                    stmt.Add(new Tok { Kind = TK.Word, Text = "OUTPUT", Value = "OUTPUT" });
                    for (int k = 0; k < outputItems.Count; k++)
                    {
                        if (k > 0) stmt.Add(new Tok { Kind = TK.Op, Text = ",", Value = "," });
                        var item = outputItems[k];
                        stmt.AddRange(Substitute(item, row));
                        if (item.Count == 3 && item[0].Value.Equals(alias, StringComparison.OrdinalIgnoreCase))
                            stmt.AddRange(new[] { new Tok { Kind = TK.Word, Text = "AS", Value = "AS" }, new Tok { Kind = TK.Quoted, Text = item[2].Text, Value = item[2].Value } });
                    }
                }
                Translation tr = new Translator(this).Statement(stmt);
                var result = Query(tr, out List<string> names, out List<string> decls);
                count += lastChanges;
                if (names.Count > 0)
                {
                    var part = BuildResult(names, decls, result, tr.Hints);
                    if (combined == null) combined = part;
                    else combined.Rows.AddRange(part.Rows);
                }
            }
            if (combined != null) outputs.Add(combined);
            rowCount = count;
            outputs.Add(new CountOutput { Cmd = 0xC3, Count = count, HasCount = !noCount });
        }

        /// <summary>The rows of a SqlBulkCopy, inserted into the table that "insert bulk" named.</summary>
        public long BulkInsert(string table, List<string> columns, List<object[]> rows)
        {
            if (table == null || columns == null)
                throw new TSqlException(4804, "While reading current row from host, a premature end-of-message was encountered--an incoming data stream was interrupted when the server expected to see more data.");
            var toks = Lexer.Tokenize(table);
            string target = new Translator(this).Expression(toks).Sql;
            string sql = $"INSERT INTO {target} ({string.Join(", ", columns.Select(Translator.Quote))}) VALUES ({string.Join(", ", columns.Select((c, k) => "@__bulk" + k))})";
            var saved = vars;
            long count = 0;
            try
            {
                vars = new Dictionary<string, Var>();
                var tr = new Translation { Sql = sql };
                for (int k = 0; k < columns.Count; k++) tr.Vars.Add("@__bulk" + k);
                bool own = tranCount == 0;
                if (own) Raw("BEGIN IMMEDIATE");
                try
                {
                    foreach (object[] row in rows)
                    {
                        for (int k = 0; k < columns.Count; k++)
                            vars["@__bulk" + k] = new Var { Value = ToSqlite(k < row.Length ? row[k] : null) };
                        Query(tr, out _, out _);
                        count += lastChanges;
                    }
                    if (own) Raw("COMMIT");
                }
                catch
                {
                    if (own) Raw("ROLLBACK");
                    throw;
                }
            }
            finally { vars = saved; }
            return count;
        }

        private void Done(List<Output> outputs) => outputs.Add(new CountOutput { Cmd = 0, HasCount = false });

        // ---- DDL ----

        private string TableName(List<Tok> toks, ref int i)
        {
            var parts = new List<Tok>();
            int start = i;
            while (i < toks.Count && (toks[i].IsName || toks[i].IsOp(".")))
            {
                i++;
                if (i < toks.Count && toks[i - 1].IsName && !toks[i].IsOp(".")) break;
            }
            return new Translator(this).Expression(toks, start, i).Sql;
        }

        private void CreateTable(List<Tok> toks, int i)
        {
            string table = TableName(toks, ref i);
            if (i >= toks.Count || !toks[i].IsOp("("))
                throw new TSqlException(102, $"Incorrect syntax near '{(i < toks.Count ? toks[i].Text : table)}'.", 15);
            int close = Translator.Match(toks, i);
            var elements = SplitArgs(toks.GetRange(i + 1, close - i - 1));
            var columns = new List<string>();
            var constraints = new List<string>();
            string identity = null;
            List<string> primaryKey = null;
            bool columnPk = false;
            foreach (var el in elements)
            {
                int k = 0;
                if (el[0].Is("CONSTRAINT")) k = 2;
                if (k < el.Count && (el[k].Is("PRIMARY") || el[k].Is("UNIQUE") || el[k].Is("FOREIGN") || el[k].Is("CHECK") || el[k].Is("INDEX")))
                {
                    int open = el.FindIndex(k, x => x.IsOp("("));
                    var cols = open < 0 ? new List<string>() : ColumnList(el, open);
                    if (el[k].Is("PRIMARY")) primaryKey = cols;
                    else if (el[k].Is("UNIQUE")) constraints.Add("UNIQUE (" + string.Join(", ", cols.Select(Translator.Quote)) + ")");
                    continue;
                }
                string def = ColumnDefinition(el, out bool isIdentity, out bool isPk, forAlter: false);
                if (isIdentity) identity = el[0].Value;
                if (isPk) { if (isIdentity) columnPk = true; else primaryKey = new List<string> { el[0].Value }; }
                columns.Add(def);
            }
            if (primaryKey != null)
            {
                if (identity != null && primaryKey.Count == 1 && primaryKey[0].Equals(identity, StringComparison.OrdinalIgnoreCase)) { }
                else if (identity != null) constraints.Add("UNIQUE (" + string.Join(", ", primaryKey.Select(Translator.Quote)) + ")");
                else constraints.Add("PRIMARY KEY (" + string.Join(", ", primaryKey.Select(Translator.Quote)) + ")");
            }
            Raw($"CREATE TABLE {table} ({string.Join(", ", columns.Concat(constraints))})");
            DateTriggers(table, create: true);
        }

        /// <summary>
        /// SQL Server keeps a datetime as a date, whatever text it came as ('yyyy-MM-ddTHH:mm:ss', 'yyyyMMdd', ...). Here dates
        /// are text, which compares and sorts as dates in one form only: a table's triggers turn what an INSERT or UPDATE puts
        /// into a datetime column into "yyyy-MM-dd HH:mm:ss.fff", the form of GETDATE() and of datetime parameters.
        /// Drops the table's such triggers (which ALTER TABLE DROP COLUMN needs first), then creates them for its datetime columns unless told not to.
        /// </summary>
        private void DateTriggers(string table, bool create)
        {
            Match m = Regex.Match(table, @"^(?:(""(?:[^""]|"""")*""|[^"".]+)\.)?(""(?:[^""]|"""")*""|[^"".]+)$");
            if (!m.Success) return;
            static string Unquote(string s) => s.StartsWith("\"") ? s.Substring(1, s.Length - 2).Replace("\"\"", "\"") : s;
            string schema = m.Groups[1].Success ? Unquote(m.Groups[1].Value) : "main";
            string bare = Unquote(m.Groups[2].Value), on = Translator.Quote(bare), qs = Translator.Quote(schema);
            var saved = vars;
            List<object[]> columns, triggers;
            try
            {
                vars = new Dictionary<string, Var>(saved) { ["@t"] = new Var { Value = bare }, ["@s"] = new Var { Value = schema } };
                var tr = new Translation { Sql = $"SELECT name FROM {qs}.sqlite_master WHERE type = 'trigger' AND tbl_name = @t COLLATE NOCASE AND name LIKE '!_!_datetime!_%' ESCAPE '!'" };
                tr.Vars.Add("@t");
                triggers = Query(tr, out _, out _);
                tr = new Translation { Sql = "SELECT name, type FROM pragma_table_info(@t, @s)" };
                tr.Vars.Add("@t");
                tr.Vars.Add("@s");
                columns = Query(tr, out _, out _);
            }
            finally { vars = saved; }
            foreach (object[] r in triggers)
                Raw($"DROP TRIGGER {qs}.{Translator.Quote((string)r[0])}");
            if (!create) return;
            foreach (object[] r in columns)
            {
                if (!(SqlType.Parse(r[1] as string)?.Name is "datetime" or "datetime2")) continue;
                string c = Translator.Quote((string)r[0]);
                string when = $"WHEN NEW.{c} IS NOT NULL AND NOT (typeof(NEW.{c}) = 'text' AND NEW.{c} GLOB '[0-9][0-9][0-9][0-9]-[0-9][0-9]-[0-9][0-9] [0-9][0-9]:[0-9][0-9]:[0-9][0-9].[0-9][0-9][0-9]')";
                string body = $"BEGIN UPDATE {on} SET {c} = __convert('datetime', NEW.{c}, NULL) WHERE rowid = NEW.rowid; END";
                string head = schema.Equals("temp", StringComparison.OrdinalIgnoreCase) ? "CREATE TEMP TRIGGER " : $"CREATE TRIGGER {qs}.";
                Raw($"{head}{Translator.Quote("__datetime_" + bare + "_" + r[0] + "_insert")} AFTER INSERT ON {on} {when} {body}");
                Raw($"{head}{Translator.Quote("__datetime_" + bare + "_" + r[0] + "_update")} AFTER UPDATE OF {c} ON {on} {when} {body}");
            }
        }

        private static List<string> ColumnList(List<Tok> toks, int open)
        {
            int close = Translator.Match(toks, open);
            var cols = new List<string>();
            for (int i = open + 1; i < close; i++)
                if (toks[i].IsName && !toks[i].Is("ASC") && !toks[i].Is("DESC")) cols.Add(toks[i].Value);
            return cols;
        }

        /// <summary>One column of CREATE TABLE or ALTER TABLE ADD, in SQLite's form. The T-SQL type name stays as the declared type.</summary>
        private string ColumnDefinition(List<Tok> el, out bool identity, out bool pk, bool forAlter) => ColumnDefinition(el, out identity, out pk, forAlter, out _, out _);

        private string ColumnDefinition(List<Tok> el, out bool identity, out bool pk, bool forAlter, out string plain, out string defaultExpr)
        {
            identity = false;
            pk = false;
            plain = null;
            defaultExpr = null;
            string name = el[0].Value;
            int i = 1;
            if (i < el.Count && el[i].Is("AS"))
            {
                // Computed column
                string expr = new Translator(this).Expression(el, i + 1, el.Count).Sql.Replace(" PERSISTED", "");
                return $"{Translator.Quote(name)} AS ({expr})";
            }
            var tp = new Parser("", el, i);
            tp.ReadType(out string typeText);
            i = TypeEnd(el, i);
            SqlType type = SqlType.Parse(typeText);
            string declared = Regex.Replace(typeText.ToLowerInvariant(), @"\(\s*max\s*\)", "(-1)");
            bool notNull = false;
            string dflt = null, collate = null;
            while (i < el.Count)
            {
                Tok x = el[i];
                if (x.Is("IDENTITY")) { identity = true; i++; if (i < el.Count && el[i].IsOp("(")) i = Translator.Match(el, i) + 1; continue; }
                if (x.Is("NOT") && i + 1 < el.Count && el[i + 1].Is("NULL")) { notNull = true; i += 2; continue; }
                if (x.Is("PRIMARY")) { pk = true; i += 2; continue; }
                if (x.Is("CONSTRAINT")) { i += 2; continue; }
                if (x.Is("DEFAULT"))
                {
                    i++;
                    int end = i + 1;
                    if (el[i].IsOp("(")) end = Translator.Match(el, i) + 1;
                    else if (el[i].IsOp("-")) end = i + 2;
                    else if (i + 1 < el.Count && el[i + 1].IsOp("(")) end = Translator.Match(el, i + 1) + 1;
                    dflt = new Translator(this).Expression(el, i, end).Sql;
                    // T-SQL keeps defaults in parentheses: ((0)) is the constant 0.
                    while (Regex.IsMatch(dflt, @"^\(.*\)$") && Translator.Match(Lexer.Tokenize(dflt), 0) == Lexer.Tokenize(dflt).Count - 1)
                        dflt = dflt.Substring(1, dflt.Length - 2).Trim();
                    i = end;
                    continue;
                }
                if (x.Is("COLLATE")) { collate = el[i + 1].Value; i += 2; continue; }
                if (x.Is("REFERENCES"))
                {
                    i += 2;
                    while (i < el.Count && (el[i].IsOp(".") || el[i].IsName && !IsColumnAttribute(el[i]))) i++;
                    if (i < el.Count && el[i].IsOp("(")) i = Translator.Match(el, i) + 1;
                    while (i < el.Count && (el[i].Is("ON") || el[i].Is("DELETE") || el[i].Is("UPDATE") || el[i].Is("CASCADE") || el[i].Is("NO") || el[i].Is("ACTION") || el[i].Is("SET") || el[i].Is("NULL") && el[i - 1].Is("SET"))) i++;
                    continue;
                }
                if (x.Is("CHECK")) { i++; if (i < el.Count && el[i].IsOp("(")) i = Translator.Match(el, i) + 1; continue; }
                if (x.IsOp("(")) { i = Translator.Match(el, i) + 1; continue; }
                i++;
            }
            var sb = new StringBuilder(Translator.Quote(name));
            if (identity && !forAlter)
            {
                sb.Append(" INTEGER PRIMARY KEY AUTOINCREMENT NOT NULL");
                return sb.ToString();
            }
            sb.Append(' ').Append(declared);
            string collation = type?.IsText == true || type?.Name == "uniqueidentifier" || collate != null
                ? (collate != null && (collate.Contains("_CS_") || collate.EndsWith("BIN") || collate.EndsWith("BIN2")) ? " COLLATE BINARY" : " COLLATE NOCASE")
                : "";
            plain = sb.ToString() + collation;
            defaultExpr = dflt;
            if (notNull) sb.Append(" NOT NULL");
            if (dflt != null) sb.Append(" DEFAULT (").Append(dflt).Append(')');
            return sb.ToString() + collation;
        }

        private static bool IsColumnAttribute(Tok t) => t.Is("NOT") || t.Is("NULL") || t.Is("DEFAULT") || t.Is("ON") || t.Is("CONSTRAINT") || t.Is("CHECK") || t.Is("PRIMARY") || t.Is("UNIQUE");

        private void CreateIndex(List<Tok> toks, int i, bool unique)
        {
            string name = toks[i].Value;
            i++;
            if (!toks[i].Is("ON")) throw new TSqlException(102, $"Incorrect syntax near '{toks[i].Text}'.", 15);
            i++;
            string table = TableName(toks, ref i);
            string bare = toks[i - 1].Value;
            var cols = new List<string>();
            int close = Translator.Match(toks, i);
            foreach (var c in SplitArgs(toks.GetRange(i + 1, close - i - 1)))
                cols.Add(Translator.Quote(c[0].Value) + (c.Count > 1 && c[1].Is("DESC") ? " DESC" : ""));
            i = close + 1;
            string where = "";
            int w = toks.FindIndex(i, x => x.Is("WHERE"));
            if (w >= 0)
            {
                int end = toks.FindIndex(w, x => x.Is("WITH") || x.Is("ON"));
                where = " WHERE " + new Translator(this).Expression(toks, w + 1, end < 0 ? toks.Count : end).Sql;
            }
            if (Scalar("SELECT COUNT(*) FROM main.sqlite_master WHERE type = 'view' AND name = @t COLLATE NOCASE", ("@t", bare)) is long v && v > 0)
            {
                // SQLite indexes no views: the index of an indexed view is kept by name only.
                Scalar("INSERT INTO main.__statistics(name, table_name, columns) VALUES (@n, @t, @c)", ("@n", name), ("@t", bare), ("@c", string.Join(",", cols)));
                return;
            }
            if (Scalar("SELECT COUNT(*) FROM main.sqlite_master WHERE type = 'index' AND name = @n COLLATE NOCASE", ("@n", name)) is long n && n > 0)
                throw new TSqlException(1913, $"The operation failed because an index or statistics with name '{name}' already exists on table '{table.Trim('"')}'.");
            Raw($"CREATE {(unique ? "UNIQUE " : "")}INDEX {Translator.Quote(name)} ON {table} ({string.Join(", ", cols)}){where}");
        }

        private void CreateStatistics(List<Tok> toks, int i)
        {
            string name = toks[i].Value;
            i += 2;
            int start = i;
            string table = TableName(toks, ref i);
            string bare = toks[i - 1].Value;
            var cols = i < toks.Count && toks[i].IsOp("(") ? ColumnList(toks, i) : new List<string>();
            if (Scalar("SELECT COUNT(*) FROM sys_objects WHERE name = @t AND type = 'U'", ("@t", bare)) is long t && t == 0)
                throw new TSqlException(208, $"Invalid object name '{bare}'.");
            if (Scalar("SELECT COUNT(*) FROM main.__statistics WHERE name = @n AND table_name = @t", ("@n", name), ("@t", bare)) is long n && n > 0)
                throw new TSqlException(1927, $"There are already statistics on table '{bare}' named '{name}'.");
            Scalar("INSERT INTO main.__statistics(name, table_name, columns) VALUES (@n, @t, @c)", ("@n", name), ("@t", bare), ("@c", string.Join(",", cols)));
        }

        private void CreateView(List<Tok> toks, int i, bool alter)
        {
            string name = TableName(toks, ref i);
            int asAt = toks.FindIndex(i, x => x.Is("AS"));
            string body = new Translator(this).Statement(toks.GetRange(asAt + 1, toks.Count - asAt - 1)).Sql;
            if (alter) Raw("DROP VIEW IF EXISTS " + name);
            Raw($"CREATE VIEW {name} AS {body}");
        }

        private void AlterTable(List<Tok> toks)
        {
            int i = 2;
            string table = TableName(toks, ref i);
            if (i >= toks.Count) return;
            if (toks[i].Is("WITH")) i++;
            if (toks[i].Is("CHECK") || toks[i].Is("NOCHECK")) i++;
            if (i >= toks.Count) return;
            if (toks[i].Is("ADD"))
            {
                i++;
                if (toks[i].Is("CONSTRAINT") && i + 2 < toks.Count && toks[i + 2].Is("DEFAULT")) i += 2;
                if (toks[i].Is("DEFAULT"))
                {
                    AddDefault(table, toks, i + 1);
                    return;
                }
                if (toks[i].Is("CONSTRAINT") || toks[i].Is("PRIMARY") || toks[i].Is("UNIQUE") || toks[i].Is("FOREIGN") || toks[i].Is("CHECK"))
                    return;
                foreach (var el in SplitArgs(toks.GetRange(i, toks.Count - i)))
                {
                    if (el.Count > 0 && el[0].Is("COLUMN")) el.RemoveAt(0);
                    string def = ColumnDefinition(el, out _, out _, forAlter: true, out string plain, out string dflt);
                    bool constant = dflt == null || Regex.IsMatch(dflt, @"^\s*(-?[\d.]+|'([^']|'')*'|NULL)\s*$", RegexOptions.IgnoreCase);
                    bool notNull = def.Contains(" NOT NULL");
                    if (constant && !(notNull && dflt == null))
                    {
                        Raw($"ALTER TABLE {table} ADD COLUMN {def}");
                        continue;
                    }
                    // SQLite adds a column only with a constant default: the column is added plain, filled,
                    // and its definition in the schema then gets the default and NOT NULL that T-SQL gave.
                    Raw($"ALTER TABLE {table} ADD COLUMN {plain}");
                    if (dflt != null)
                        Raw($"UPDATE {table} SET {Translator.Quote(el[0].Value)} = {dflt}");
                    string bare = table.Trim('"');
                    string schema = Scalar("SELECT sql FROM main.sqlite_master WHERE type = 'table' AND name = @t COLLATE NOCASE", ("@t", bare)) as string;
                    int at = schema?.LastIndexOf(plain, StringComparison.Ordinal) ?? -1;
                    if (at < 0) continue;
                    string patched = schema.Substring(0, at) + def + schema.Substring(at + plain.Length);
                    long version = (long)Scalar("PRAGMA schema_version");
                    Raw("PRAGMA writable_schema = ON");
                    try
                    {
                        Scalar("UPDATE main.sqlite_master SET sql = @s WHERE type = 'table' AND name = @t COLLATE NOCASE", ("@s", patched), ("@t", bare));
                        Raw($"PRAGMA schema_version = {version + 1}");
                    }
                    finally { Raw("PRAGMA writable_schema = OFF"); }
                }
                DateTriggers(table, create: true);
                return;
            }
            if (toks[i].Is("DROP"))
            {
                i++;
                if (toks[i].Is("CONSTRAINT")) return;
                if (toks[i].Is("COLUMN")) i++;
                DateTriggers(table, create: false);
                foreach (var el in SplitArgs(toks.GetRange(i, toks.Count - i)))
                    Raw($"ALTER TABLE {table} DROP COLUMN {Translator.Quote(el[0].Value)}");
                DateTriggers(table, create: true);
                return;
            }
            // ALTER COLUMN, CHECK CONSTRAINT, NOCHECK CONSTRAINT, SET (...): nothing to change in SQLite.
        }

        /// <summary>
        /// ALTER TABLE t ADD [CONSTRAINT name] DEFAULT (expr) FOR column: the column's definition in the schema gets the
        /// default (replacing one it had), as SQLite cannot alter a column.
        /// </summary>
        private void AddDefault(string table, List<Tok> toks, int i)
        {
            int forAt = toks.FindIndex(i, x => x.Is("FOR"));
            string dflt = new Translator(this).Expression(toks, i, forAt).Sql;
            string column = Translator.Quote(toks[forAt + 1].Value);
            string bare = table.Trim('"');
            string schema = Scalar("SELECT sql FROM main.sqlite_master WHERE type = 'table' AND name = @t COLLATE NOCASE", ("@t", bare)) as string;
            int at = schema?.IndexOf(column + " ", StringComparison.OrdinalIgnoreCase) ?? -1;
            if (at < 0) return;
            int end = at, depth = 0;
            for (; end < schema.Length; end++)
            {
                if (schema[end] == '(') depth++;
                else if (schema[end] == ')' && depth-- == 0) break;
                else if (schema[end] == ',' && depth == 0) break;
            }
            string def = Regex.Replace(schema.Substring(at, end - at), @" DEFAULT \(.*\)(?= COLLATE|$)", "");
            def = def.Contains(" COLLATE ") ? def.Replace(" COLLATE ", $" DEFAULT ({dflt}) COLLATE ") : def + $" DEFAULT ({dflt})";
            long version = (long)Scalar("PRAGMA schema_version");
            Raw("PRAGMA writable_schema = ON");
            try
            {
                Scalar("UPDATE main.sqlite_master SET sql = @s WHERE type = 'table' AND name = @t COLLATE NOCASE", ("@s", schema.Substring(0, at) + def + schema.Substring(end)), ("@t", bare));
                Raw($"PRAGMA schema_version = {version + 1}");
            }
            finally { Raw("PRAGMA writable_schema = OFF"); }
        }

        private void Drop(List<Tok> toks)
        {
            string what = toks[1].Up;
            int i = 2;
            bool ifExists = false;
            if (i + 1 < toks.Count && toks[i].Is("IF") && toks[i + 1].Is("EXISTS")) { ifExists = true; i += 2; }
            foreach (var el in SplitArgs(toks.GetRange(i, toks.Count - i)))
            {
                string bare = el.Last(x => x.IsName).Value;
                switch (what)
                {
                    case "TABLE":
                    case "VIEW":
                        {
                            int k = 0;
                            string name = TableName(el, ref k);
                            bool exists = Scalar($"SELECT COUNT(*) FROM {(name.StartsWith("temp.") ? "temp" : "main")}.sqlite_master WHERE type = @t AND name = @n COLLATE NOCASE", ("@t", what.ToLowerInvariant()), ("@n", bare)) is long n && n > 0;
                            if (!exists && !ifExists)
                                throw new TSqlException(3701, $"Cannot drop the {what.ToLowerInvariant()} '{bare}', because it does not exist or you do not have permission.", 11);
                            if (exists) Raw($"DROP {what} {name}");
                            break;
                        }
                    case "PROC":
                    case "PROCEDURE":
                        {
                            bool exists = Scalar("SELECT COUNT(*) FROM main.__procedures WHERE name = @n", ("@n", bare)) is long n && n > 0;
                            if (!exists && !ifExists)
                                throw new TSqlException(3701, $"Cannot drop the procedure '{bare}', because it does not exist or you do not have permission.", 11);
                            Scalar("DELETE FROM main.__procedures WHERE name = @n", ("@n", bare));
                            break;
                        }
                    case "INDEX":
                        {
                            // DROP INDEX name ON table, or DROP INDEX table.name
                            string index = el.Any(x => x.Is("ON")) ? el[0].Value : bare;
                            bool exists = Scalar("SELECT COUNT(*) FROM main.sqlite_master WHERE type = 'index' AND name = @n COLLATE NOCASE", ("@n", index)) is long n && n > 0;
                            if (!exists && !ifExists)
                                throw new TSqlException(3701, $"Cannot drop the index '{index}', because it does not exist or you do not have permission.", 11);
                            if (exists) Raw("DROP INDEX " + Translator.Quote(index));
                            break;
                        }
                    case "STATISTICS":
                        Scalar("DELETE FROM main.__statistics WHERE name = @n", ("@n", bare));
                        break;
                    case "DATABASE":
                        if (tranCount > 0)
                            throw new TSqlException(226, "DROP DATABASE statement not allowed within multi-statement transaction.");
                        if (ifExists && server.CanonicalName(bare) == null) break;
                        if (string.Equals(bare, Database, StringComparison.OrdinalIgnoreCase))
                            throw new TSqlException(3702, $"Cannot drop database \"{bare}\" because it is currently in use.");
                        server.DropDatabase(bare);
                        break;
                    case "SCHEMA": case "LOGIN": case "USER": case "ROLE":
                        break;
                    default:
                        throw new TSqlException(50000, $"DROP {what} is not supported by this SQL Server stand-in.");
                }
            }
        }

        // ---- running SQL on SQLite ----

        private void Raw(string sql)
        {
            var tr = new Translation { Sql = sql };
            Query(tr, out _, out _);
        }

        private object Scalar(string sql, params (string Name, object Value)[] args)
        {
            var saved = vars;
            try
            {
                vars = new Dictionary<string, Var>(saved);
                var tr = new Translation { Sql = sql };
                foreach (var a in args)
                {
                    vars[a.Name] = new Var { Value = a.Value };
                    tr.Vars.Add(a.Name);
                }
                var rows = Query(tr, out _, out _);
                return rows.Count > 0 ? rows[0][0] : null;
            }
            finally { vars = saved; }
        }

        private List<object[]> Query(Translation tr, out List<string> names, out List<string> decls)
        {
            foreach (string db in tr.Attach)
            {
                if (attached.ContainsKey(db)) continue;
                string canonical = server.CanonicalName(db);
                if (canonical == null)
                    throw new TSqlException(208, $"Invalid object name '{db}'.");
                if (tranCount > 0)
                    throw new TSqlException(50000, $"Naming database '{db}' inside a transaction is not supported by this SQL Server stand-in.");
                Raw($"ATTACH DATABASE {Translator.Literal(server.FileOf(canonical))} AS {Translator.Quote(db)}");
                attached[db] = canonical;
            }
            if (tr.NeedsDatabases)
                RefreshDatabases();
            names = new List<string>();
            decls = new List<string>();
            var rows = new List<object[]>();
            sqlite3 db3 = conn.Handle;
            string sql = tr.Sql;
            while (!string.IsNullOrWhiteSpace(sql))
            {
                int rc = raw.sqlite3_prepare_v2(db3, sql, out sqlite3_stmt stmt, out string tail);
                if (rc != raw.SQLITE_OK)
                    throw MapError(raw.sqlite3_errmsg(db3).utf8_to_string(), sql);
                if (stmt == null || stmt.IsInvalid) { sql = tail; continue; }
                using (stmt)
                {
                    int count = raw.sqlite3_bind_parameter_count(stmt);
                    for (int i = 1; i <= count; i++)
                    {
                        string name = raw.sqlite3_bind_parameter_name(stmt, i).utf8_to_string();
                        Bind(stmt, i, ParameterValue(name));
                    }
                    int columns = raw.sqlite3_column_count(stmt);
                    names.Clear();
                    decls.Clear();
                    for (int c = 0; c < columns; c++)
                    {
                        names.Add(raw.sqlite3_column_name(stmt, c).utf8_to_string());
                        decls.Add(raw.sqlite3_column_decltype(stmt, c).utf8_to_string());
                    }
                    while (true)
                    {
                        rc = raw.sqlite3_step(stmt);
                        if (rc == raw.SQLITE_ROW)
                        {
                            var row = new object[columns];
                            for (int c = 0; c < columns; c++)
                            {
                                switch (raw.sqlite3_column_type(stmt, c))
                                {
                                    case raw.SQLITE_INTEGER: row[c] = raw.sqlite3_column_int64(stmt, c); break;
                                    case raw.SQLITE_FLOAT: row[c] = raw.sqlite3_column_double(stmt, c); break;
                                    case raw.SQLITE_TEXT: row[c] = raw.sqlite3_column_text(stmt, c).utf8_to_string(); break;
                                    case raw.SQLITE_BLOB: row[c] = raw.sqlite3_column_blob(stmt, c).ToArray(); break;
                                    default: row[c] = null; break;
                                }
                            }
                            rows.Add(row);
                            continue;
                        }
                        if (rc == raw.SQLITE_DONE) break;
                        throw MapError(raw.sqlite3_errmsg(db3).utf8_to_string(), sql);
                    }
                    lastChanges = raw.sqlite3_changes(db3);
                }
                sql = tail;
            }
            return rows;
        }

        /// <summary>The column names (or their declared types) a query gives, from preparing it only.</summary>
        public List<string> ColumnsOf(string sql, bool declared = false)
        {
            sqlite3 db3 = conn.Handle;
            if (raw.sqlite3_prepare_v2(db3, sql, out sqlite3_stmt stmt, out _) != raw.SQLITE_OK)
                throw MapError(raw.sqlite3_errmsg(db3).utf8_to_string(), sql);
            using (stmt)
            {
                var names = new List<string>();
                for (int c = 0; c < raw.sqlite3_column_count(stmt); c++)
                    names.Add((declared ? raw.sqlite3_column_decltype(stmt, c) : raw.sqlite3_column_name(stmt, c)).utf8_to_string());
                return names;
            }
        }

        /// <summary>
        /// Under SET NO_BROWSETABLE ON (SqlClient's CommandBehavior.KeyInfo) SQL Server names each column's base table and
        /// column and marks the key's columns; SQLite names them for the columns read straight from a table (an IDENTITY
        /// column is SQLite's rowid key here, so it is a key column whether or not the T-SQL declared a primary key).
        /// </summary>
        private void BrowseInfo(ResultOutput result, string sql)
        {
            result.Browse = true;
            sqlite3 db3 = conn.Handle;
            if (raw.sqlite3_prepare_v2(db3, sql, out sqlite3_stmt stmt, out _) != raw.SQLITE_OK)
                return;
            using (stmt)
            {
                if (raw.sqlite3_column_count(stmt) != result.Columns.Count)
                    return;
                for (int c = 0; c < result.Columns.Count; c++)
                {
                    Column column = result.Columns[c];
                    column.BaseTable = raw.sqlite3_column_table_name(stmt, c).utf8_to_string();
                    column.BaseColumn = raw.sqlite3_column_origin_name(stmt, c).utf8_to_string();
                    if (column.BaseTable == null)
                        continue;
                    raw.sqlite3_table_column_metadata(db3, raw.sqlite3_column_database_name(stmt, c).utf8_to_string(), column.BaseTable, column.BaseColumn,
                        out string _, out string _, out int _, out int primaryKey, out int _);
                    column.IsKey = primaryKey != 0;
                }
            }
        }

        private object ParameterValue(string name)
        {
            if (name == null) return null;
            string key = name.ToLowerInvariant();
            switch (key)
            {
                case "@__rowcount": return rowCount;
                case "@__error": return (long)(lastError?.Number ?? 0);
                case "@__trancount": return (long)tranCount;
                case "@__error_message": return lastError?.Message;
                case "@__error_number": return lastError == null ? null : (object)(long)lastError.Number;
                case "@__error_severity": return lastError == null ? null : (object)(long)lastError.Class;
                case "@__error_state": return lastError == null ? null : (object)1L;
                case "@__error_line": return lastError == null ? null : (object)1L;
                case "@__error_procedure": return null;
            }
            if (!vars.TryGetValue(key, out Var v))
                throw new TSqlException(137, $"Must declare the scalar variable \"{name}\".", 15);
            return v.Value;
        }

        private static void Bind(sqlite3_stmt stmt, int i, object v)
        {
            switch (v)
            {
                case null: raw.sqlite3_bind_null(stmt, i); break;
                case long l: raw.sqlite3_bind_int64(stmt, i, l); break;
                case double d: raw.sqlite3_bind_double(stmt, i, d); break;
                case string s: raw.sqlite3_bind_text(stmt, i, s); break;
                case byte[] b: raw.sqlite3_bind_blob(stmt, i, b); break;
                default: Bind(stmt, i, ToSqlite(v)); break;
            }
        }

        private void RefreshDatabases()
        {
            Raw("DELETE FROM temp.sys_databases");
            foreach (var d in server.Databases())
                Scalar("INSERT INTO temp.sys_databases(database_id, name, create_date) VALUES (@i, @n, @c)", ("@i", d.Id), ("@n", d.Name), ("@c", d.Created));
        }

        private static TSqlException MapError(string message, string sql)
        {
            Match m;
            if ((m = Regex.Match(message, @"^no such table: (?:\w+\.)?(.+)$")).Success)
                return new TSqlException(208, $"Invalid object name '{m.Groups[1].Value}'.");
            if ((m = Regex.Match(message, @"^no such column: ""?([^""]+)""?( - should this be a string literal.*)?$")).Success)
                return new TSqlException(207, $"Invalid column name '{m.Groups[1].Value}'.");
            if ((m = Regex.Match(message, @"^table \S+ has no column named (.+)$")).Success)
                return new TSqlException(207, $"Invalid column name '{m.Groups[1].Value}'.");
            if ((m = Regex.Match(message, @"^(?:table|index|view) ""?([^""]+)""? already exists")).Success)
                return new TSqlException(2714, $"There is already an object named '{m.Groups[1].Value}' in the database.");
            if ((m = Regex.Match(message, @"^UNIQUE constraint failed: (\w+)\.")).Success)
                return new TSqlException(2627, $"Violation of PRIMARY KEY or UNIQUE KEY constraint on '{m.Groups[1].Value}'. Cannot insert duplicate key in object 'dbo.{m.Groups[1].Value}'.", 14);
            if ((m = Regex.Match(message, @"^NOT NULL constraint failed: (\w+)\.(\w+)")).Success)
                return new TSqlException(515, $"Cannot insert the value NULL into column '{m.Groups[2].Value}', table '{m.Groups[1].Value}'; column does not allow nulls. INSERT fails.");
            if ((m = Regex.Match(message, @"^duplicate column name: (.+)$")).Success)
                return new TSqlException(2705, $"Column names in each table must be unique. Column name '{m.Groups[1].Value}' is specified more than once.");
            if ((m = Regex.Match(message, @"^no such function: (.+)$")).Success)
                return new TSqlException(195, $"'{m.Groups[1].Value}' is not a recognized built-in function name.", 15);
            if (message.StartsWith("Conversion failed"))
                return new TSqlException(245, message);
            if (message.StartsWith("FOREIGN KEY constraint failed"))
                return new TSqlException(547, "The statement conflicted with a FOREIGN KEY constraint.");
            if ((m = Regex.Match(message, @"^near ""(.*)"": syntax error")).Success)
                return new TSqlException(102, $"Incorrect syntax near '{m.Groups[1].Value}'. [SQLite: {sql}]", 15);
            if (message.StartsWith("database is locked"))
                return new TSqlException(1222, "Lock request time out period exceeded.");
            return new TSqlException(50000, message + " [SQLite: " + sql + "]");
        }

        /// <summary>Chooses each column's SQL Server type: an explicit CAST/CONVERT/COUNT hint first, then the declared column type, then the values.</summary>
        private static ResultOutput BuildResult(List<string> names, List<string> decls, List<object[]> rows, List<SqlType> hints)
        {
            var result = new ResultOutput { Columns = new List<Column>(), Rows = new List<object[]>() };
            var converted = rows.Select(r => new object[r.Length]).ToList();
            for (int c = 0; c < names.Count; c++)
            {
                var candidates = new List<SqlType>();
                if (c < hints.Count && hints[c] != null) candidates.Add(hints[c]);
                string decl = decls[c];
                if (decl != null && !Regex.IsMatch(decl, "^(INTEGER|NUMERIC|NUM)$"))
                {
                    SqlType d = SqlType.Parse(decl);
                    if (d != null) candidates.Add(d);
                }
                candidates.Add(FromValues(rows, c));
                candidates.Add(SqlType.Of("nvarchar", -1));
                foreach (SqlType type in candidates)
                {
                    try
                    {
                        for (int r = 0; r < rows.Count; r++)
                            converted[r][c] = type.Convert(rows[r][c]);
                        string name = names[c];
                        // A column with no alias gets SQLite's text of its expression; SQL Server names it "".
                        if (name == null || Regex.IsMatch(name, @"\w\(|[""']|\|\||^[\d.\-]+$| [-+*/%=<>] ") ) name = "";
                        result.Columns.Add(new Column { Name = name, Type = type.Name == "nvarchar" && type.Length > 4000 ? SqlType.Of("nvarchar", -1) : type, IsIdentity = decl == "INTEGER" });
                        break;
                    }
                    catch (Exception) { }
                }
            }
            result.Rows = converted;
            return result;
        }

        private static readonly Regex DateText = new Regex(@"^\d{4}-\d{2}-\d{2} \d{2}:\d{2}:\d{2}\.\d{3}$");

        private static SqlType FromValues(List<object[]> rows, int c)
        {
            bool anyLong = false, anyDouble = false, anyText = false, anyBlob = false, big = false;
            int maxText = 0;
            foreach (var r in rows)
            {
                switch (r[c])
                {
                    case long l: anyLong = true; big |= l < int.MinValue || l > int.MaxValue; break;
                    case double _: anyDouble = true; break;
                    case string s: anyText = true; maxText = Math.Max(maxText, s.Length); break;
                    case byte[] _: anyBlob = true; break;
                }
            }
            // Dates are kept as "yyyy-MM-dd HH:mm:ss.fff" text (GETDATE, datetime parameters): such a column is a datetime.
            if (anyText && !anyLong && !anyDouble && !anyBlob && rows.All(r => r[c] == null || r[c] is string s && DateText.IsMatch(s)))
                return SqlType.Of("datetime");
            if (anyText || (anyBlob && (anyLong || anyDouble))) return SqlType.Of("nvarchar", maxText > 4000 ? -1 : 4000);
            if (anyBlob) return SqlType.Of("varbinary", -1);
            if (anyDouble) return SqlType.Of("float");
            if (anyLong) return SqlType.Of(big ? "bigint" : "int");
            return SqlType.Of("int");
        }

        // ---- system views ----

        private static IEnumerable<string> SystemViews(string database)
        {
            string notInternal = "name NOT LIKE 'sqlite!_%' ESCAPE '!' AND name NOT LIKE '!_!_%' ESCAPE '!'";
            string mNotInternal = "m.name NOT LIKE 'sqlite!_%' ESCAPE '!' AND m.name NOT LIKE '!_!_%' ESCAPE '!'";
            yield return "CREATE TEMP TABLE IF NOT EXISTS sys_databases(database_id INTEGER, name TEXT COLLATE NOCASE, state INTEGER DEFAULT 0, state_desc TEXT DEFAULT 'ONLINE', create_date datetime, compatibility_level INTEGER DEFAULT 150, collation_name TEXT DEFAULT 'Cyrillic_General_CI_AS', recovery_model_desc TEXT DEFAULT 'SIMPLE', is_read_only bit DEFAULT 0, user_access_desc TEXT DEFAULT 'MULTI_USER', owner_sid BLOB)";
            yield return "CREATE TEMP VIEW IF NOT EXISTS sys_sysdatabases AS SELECT database_id AS dbid, name, create_date AS crdate FROM temp.sys_databases";
            yield return $@"CREATE TEMP VIEW IF NOT EXISTS sys_objects AS
                SELECT m.rowid AS object_id, m.name COLLATE NOCASE AS name, CASE m.type WHEN 'table' THEN 'U' ELSE 'V' END AS type,
                       CASE m.type WHEN 'table' THEN 'USER_TABLE' ELSE 'VIEW' END AS type_desc, 1 AS schema_id, 0 AS parent_object_id, 0 AS is_ms_shipped,
                       NULL AS create_date, NULL AS modify_date
                FROM main.sqlite_master m WHERE m.type IN ('table', 'view') AND {mNotInternal}
                UNION ALL
                SELECT 1000000 + p.rowid, p.name COLLATE NOCASE, 'P', 'SQL_STORED_PROCEDURE', 1, 0, 0, p.create_date, p.create_date FROM main.__procedures p";
            yield return "CREATE TEMP VIEW IF NOT EXISTS sys_tables AS SELECT * FROM temp.sys_objects WHERE type = 'U'";
            yield return "CREATE TEMP VIEW IF NOT EXISTS sys_views AS SELECT * FROM temp.sys_objects WHERE type = 'V'";
            yield return "CREATE TEMP VIEW IF NOT EXISTS sys_procedures AS SELECT * FROM temp.sys_objects WHERE type = 'P'";
            // As on SQL Server, a definition is kept in rows of at most 4000 characters, numbered by colid.
            yield return @"CREATE TEMP VIEW IF NOT EXISTS sys_syscomments AS
                WITH RECURSIVE c(id, colid, text, rest) AS (SELECT 1000000 + rowid, 1, substr(definition, 1, 4000), substr(definition, 4001) FROM main.__procedures
                    UNION ALL SELECT id, colid + 1, substr(rest, 1, 4000), substr(rest, 4001) FROM c WHERE rest <> '')
                SELECT id, colid, text FROM c";
            yield return "CREATE TEMP VIEW IF NOT EXISTS sys_sql_modules AS SELECT 1000000 + rowid AS object_id, definition FROM main.__procedures";
            yield return "CREATE TEMP VIEW IF NOT EXISTS sys_schemas AS SELECT 1 AS schema_id, 'dbo' AS name";
            yield return "CREATE TEMP VIEW IF NOT EXISTS sys_sysobjects AS SELECT object_id AS id, name, type AS xtype, type, 1 AS uid, 0 AS parent_obj FROM temp.sys_objects";
            yield return @"CREATE TEMP VIEW IF NOT EXISTS sys_types AS
                SELECT column1 AS system_type_id, column1 AS user_type_id, column2 COLLATE NOCASE AS name, column3 AS max_length, column4 AS precision, column5 AS scale, 1 AS schema_id, 0 AS is_user_defined
                FROM (VALUES (127, 'bigint', 8, 19, 0), (173, 'binary', 8000, 0, 0), (104, 'bit', 1, 1, 0), (175, 'char', 8000, 0, 0), (40, 'date', 3, 10, 0),
                             (61, 'datetime', 8, 23, 3), (42, 'datetime2', 8, 27, 7), (106, 'decimal', 17, 38, 38), (62, 'float', 8, 53, 0), (34, 'image', 16, 0, 0),
                             (56, 'int', 4, 10, 0), (60, 'money', 8, 19, 4), (239, 'nchar', 8000, 0, 0), (99, 'ntext', 16, 0, 0), (108, 'numeric', 17, 38, 38),
                             (231, 'nvarchar', 8000, 0, 0), (59, 'real', 4, 24, 0), (58, 'smalldatetime', 4, 16, 0), (52, 'smallint', 2, 5, 0), (122, 'smallmoney', 4, 10, 4),
                             (35, 'text', 16, 0, 0), (41, 'time', 5, 16, 7), (48, 'tinyint', 1, 3, 0), (36, 'uniqueidentifier', 16, 0, 0), (165, 'varbinary', 8000, 0, 0),
                             (167, 'varchar', 8000, 0, 0), (241, 'xml', -1, 0, 0))";
            yield return $@"CREATE TEMP VIEW IF NOT EXISTS sys_columns AS
                SELECT m.rowid AS object_id, c.name COLLATE NOCASE AS name, c.cid + 1 AS column_id, c.""notnull"" = 0 AS is_nullable,
                       c.pk = 1 AND upper(c.type) = 'INTEGER' AS is_identity,
                       (SELECT t.user_type_id FROM temp.sys_types t WHERE t.name = CASE WHEN upper(c.type) = 'INTEGER' THEN 'int' WHEN instr(c.type, '(') > 0 THEN trim(substr(c.type, 1, instr(c.type, '(') - 1)) ELSE c.type END) AS user_type_id,
                       (SELECT t.user_type_id FROM temp.sys_types t WHERE t.name = CASE WHEN upper(c.type) = 'INTEGER' THEN 'int' WHEN instr(c.type, '(') > 0 THEN trim(substr(c.type, 1, instr(c.type, '(') - 1)) ELSE c.type END) AS system_type_id,
                       __col_length(c.type) AS max_length
                FROM main.sqlite_master m JOIN pragma_table_info(m.name, 'main') c WHERE m.type = 'table' AND {mNotInternal}";
            yield return "CREATE TEMP VIEW IF NOT EXISTS sys_syscolumns AS SELECT object_id AS id, name, column_id AS colid FROM temp.sys_columns";
            yield return $@"CREATE TEMP VIEW IF NOT EXISTS sys_indexes AS
                SELECT t.rowid AS object_id, i.name COLLATE NOCASE AS name, 2 AS type, 'NONCLUSTERED' AS type_desc, 0 AS is_primary_key
                FROM main.sqlite_master i JOIN main.sqlite_master t ON t.type = 'table' AND t.name = i.tbl_name WHERE i.type = 'index' AND i.name NOT LIKE 'sqlite!_%' ESCAPE '!'";
            yield return $@"CREATE TEMP VIEW IF NOT EXISTS sys_stats AS
                SELECT t.rowid AS object_id, s.name COLLATE NOCASE AS name FROM main.__statistics s JOIN main.sqlite_master t ON t.type = 'table' AND t.name = s.table_name COLLATE NOCASE
                UNION ALL SELECT object_id, name FROM temp.sys_indexes";
            yield return "CREATE TEMP VIEW IF NOT EXISTS sys_sysindexes AS SELECT object_id AS id, name, 2 AS indid FROM temp.sys_stats";
            yield return @"CREATE TEMP VIEW IF NOT EXISTS sys_database_files AS
                SELECT 1 AS file_id, 0 AS type, 'ROWS' AS type_desc, (SELECT page_count * page_size / 8192 FROM pragma_page_count(), pragma_page_size()) AS size, 'data' AS name";
            yield return $@"CREATE TEMP VIEW IF NOT EXISTS INFORMATION_SCHEMA_TABLES AS
                SELECT {Translator.Literal(database)} AS TABLE_CATALOG, 'dbo' AS TABLE_SCHEMA, name COLLATE NOCASE AS TABLE_NAME,
                       CASE type WHEN 'table' THEN 'BASE TABLE' ELSE 'VIEW' END AS TABLE_TYPE
                FROM main.sqlite_master WHERE type IN ('table', 'view') AND {notInternal}";
            yield return $@"CREATE TEMP VIEW IF NOT EXISTS INFORMATION_SCHEMA_COLUMNS AS
                SELECT {Translator.Literal(database)} AS TABLE_CATALOG, 'dbo' AS TABLE_SCHEMA, m.name COLLATE NOCASE AS TABLE_NAME, c.name COLLATE NOCASE AS COLUMN_NAME,
                       c.cid + 1 AS ORDINAL_POSITION, c.dflt_value AS COLUMN_DEFAULT, CASE c.""notnull"" WHEN 1 THEN 'NO' ELSE 'YES' END AS IS_NULLABLE,
                       CASE WHEN instr(c.type, '(') > 0 THEN lower(substr(c.type, 1, instr(c.type, '(') - 1)) WHEN upper(c.type) = 'INTEGER' THEN 'int' ELSE lower(c.type) END AS DATA_TYPE,
                       CASE WHEN lower(c.type) LIKE '%char(%' THEN CAST(substr(c.type, instr(c.type, '(') + 1) AS INTEGER) END AS CHARACTER_MAXIMUM_LENGTH
                FROM main.sqlite_master m JOIN pragma_table_info(m.name, 'main') c WHERE m.type IN ('table', 'view') AND {mNotInternal}";
            yield return $@"CREATE TEMP VIEW IF NOT EXISTS INFORMATION_SCHEMA_ROUTINES AS
                SELECT {Translator.Literal(database)} AS ROUTINE_CATALOG, 'dbo' AS ROUTINE_SCHEMA, name COLLATE NOCASE AS ROUTINE_NAME, 'PROCEDURE' AS ROUTINE_TYPE, definition AS ROUTINE_DEFINITION
                FROM main.__procedures";
            yield return $@"CREATE TEMP VIEW IF NOT EXISTS INFORMATION_SCHEMA_VIEWS AS
                SELECT {Translator.Literal(database)} AS TABLE_CATALOG, 'dbo' AS TABLE_SCHEMA, name COLLATE NOCASE AS TABLE_NAME, sql AS VIEW_DEFINITION FROM main.sqlite_master WHERE type = 'view'";
        }
    }
}
