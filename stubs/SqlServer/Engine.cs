// Stands in for Microsoft SQL Server: runs a session's T-SQL on SQLite: batches, variables, IF/WHILE,
// transactions, USE, CREATE DATABASE, stored procedures kept as text and run with their parameters bound.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using Microsoft.Data.Sqlite;
using SQLitePCL;

namespace SqlServerStandIn
{
    public partial class Engine : IDisposable
    {
        private class Var { public SqlType Type; public object Value; }
        private class ReturnSignal : Exception { public int Status; }
        private class BreakSignal : Exception { public bool Continue; }

        private static int nextSpid = 51;

        private readonly Server server;
        private SqliteConnection conn;
        private Dictionary<string, Var> vars = new Dictionary<string, Var>();
        private readonly Dictionary<string, string> attached = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        private int tranCount;
        private bool noCount;
        private bool fmtOnly;
        private bool browseTable;
        private long rowCount;
        private TSqlException lastError;
        private int depth;

        public string Database { get; private set; }
        public string Login { get; set; } = "sa";
        public string HostName { get; set; } = "localhost";
        public string AppName { get; set; } = "";
        public int Spid { get; } = System.Threading.Interlocked.Increment(ref nextSpid);

        public Engine(Server server, string database)
        {
            this.server = server;
            OpenDatabase(database);
        }

        public void Dispose()
        {
            if (tranCount > 0)
                try { Raw("ROLLBACK"); } catch { }
            conn?.Dispose();
        }

        public static bool NameIs(string name, string expected) => string.Equals(ObjName(name), expected, StringComparison.OrdinalIgnoreCase);

        public static string ObjName(string name)
        {
            if (name == null) return null;
            var parts = Lexer.Tokenize(name).Where(x => x.IsName).ToList();
            return parts.Count > 0 ? parts[parts.Count - 1].Value : name.Trim();
        }

        /// <summary>A variable's value while a row-by-row assignment SELECT runs (__var).</summary>
        public object ReadVariable(string name) => Lookup(name);

        /// <summary>Assigns a variable while a row-by-row assignment SELECT runs (__assign).</summary>
        public object AssignVariable(string name, object value)
        {
            if (!vars.TryGetValue(name.ToLowerInvariant(), out Var v))
                throw new TSqlException(137, $"Must declare the scalar variable \"{name}\".", 15);
            v.Value = Coerce(value, v.Type);
            return v.Value;
        }

        public SqlType VariableType(string name) => vars.TryGetValue(name.ToLowerInvariant(), out Var v) ? v.Type : null;

        public string AttachName(string database) => database;

        private Dictionary<string, string> columnTypes;
        private long columnTypesVersion = -1;

        /// <summary>
        /// The columns of this database by name, each with its type (nvarchar for every character type, int, datetime...), or
        /// null where tables declare one name with different types: + between text columns joins text, a datetime column
        /// compares with a string as a date.
        /// </summary>
        public Dictionary<string, string> ColumnTypes()
        {
            long version = (long)Scalar("PRAGMA schema_version");
            if (version != columnTypesVersion || columnTypes == null)
            {
                var types = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                var tr = new Translation { Sql = "SELECT p.name, p.type FROM main.sqlite_master m JOIN pragma_table_info(m.name, 'main') p WHERE m.type = 'table' AND m.name NOT LIKE 'sqlite!_%' ESCAPE '!' AND m.name NOT LIKE '!_!_%' ESCAPE '!'" };
                foreach (object[] r in Query(tr, out _, out _))
                {
                    SqlType type = SqlType.Parse(r[1] as string);
                    if (type != null)
                        types[(string)r[0]] = types.TryGetValue((string)r[0], out string known) && known != type.Name ? null : type.Name;
                }
                columnTypes = types;
                columnTypesVersion = version;
            }
            return columnTypes;
        }

        private void OpenDatabase(string database)
        {
            conn?.Dispose();
            attached.Clear();
            conn = server.Open(database);
            Database = database;
            Functions.Register(conn, this);
            foreach (string view in SystemViews(database))
                Raw(view);
        }

        public void ResetConnection(string database, bool keepTransaction = false)
        {
            if (keepTransaction && tranCount > 0)
            {
                noCount = false;
                return;
            }
            if (tranCount > 0)
            {
                try { Raw("ROLLBACK"); } catch { }
                tranCount = 0;
            }
            noCount = false;
            if (!string.Equals(Database, database, StringComparison.OrdinalIgnoreCase))
                OpenDatabase(database);
        }

        // ---- transactions (TM requests and BEGIN TRAN/COMMIT/ROLLBACK) ----

        public void BeginTransaction()
        {
            if (tranCount == 0) Raw("BEGIN IMMEDIATE");
            tranCount++;
        }

        public void Commit()
        {
            if (tranCount == 0)
                throw new TSqlException(3902, "The COMMIT TRANSACTION request has no corresponding BEGIN TRANSACTION.");
            tranCount--;
            if (tranCount == 0) Raw("COMMIT");
        }

        public void Rollback()
        {
            if (tranCount == 0)
                throw new TSqlException(3903, "The ROLLBACK TRANSACTION request has no corresponding BEGIN TRANSACTION.");
            tranCount = 0;
            Raw("ROLLBACK");
        }

        // ---- entry points ----

        /// <summary>Applies the declarations of sp_executesql ("@a int, @b nvarchar(50) OUTPUT") to its parameters.</summary>
        public static void ApplyDeclarations(string declarations, List<Param> parameters)
        {
            var toks = Lexer.Tokenize(declarations);
            int index = 0;
            for (int i = 0; i < toks.Count; i++)
            {
                if (toks[i].Kind != TK.Var) continue;
                string name = toks[i].Value;
                var typeParser = new Parser(declarations, toks, i + 1 < toks.Count && toks[i + 1].Is("AS") ? i + 2 : i + 1);
                SqlType type = null;
                try { type = typeParser.ReadType(out _); } catch { }
                Param p = parameters.FirstOrDefault(x => string.Equals(x.Name, name, StringComparison.OrdinalIgnoreCase));
                if (p == null && index < parameters.Count && string.IsNullOrEmpty(parameters[index].Name))
                {
                    p = parameters[index];
                    p.Name = name;
                }
                if (p != null && type != null && p.Type == null) p.Type = type;
                index++;
            }
        }

        public List<Output> ExecuteBatch(string sql, List<Param> parameters)
        {
            var outputs = new List<Output>();
            vars = new Dictionary<string, Var>();
            foreach (Param p in parameters)
                if (!string.IsNullOrEmpty(p.Name))
                    vars[p.Name.ToLowerInvariant()] = new Var { Type = p.Type, Value = ToSqlite(p.Value) };
            try
            {
                foreach (string batch in Lexer.SplitGo(sql ?? ""))
                {
                    var parser = new Parser(batch);
                    foreach (Stmt s in parser.ParseAll())
                        Run(s, outputs);
                }
            }
            catch (ReturnSignal) { }
            catch (TSqlException e) { outputs.Add(new ErrorOutput { Error = e }); }
            catch (BreakSignal) { }
            catch (Exception e) when (!(e is System.IO.IOException)) { outputs.Add(new ErrorOutput { Error = new TSqlException(50000, e.Message) }); }
            foreach (Param p in parameters)
                if (p.IsOutput && p.Name != null && vars.TryGetValue(p.Name.ToLowerInvariant(), out Var v))
                    p.Value = FromSqlite(v.Value, p.Type);
            return outputs;
        }

        public List<Output> ExecuteProcedure(string name, List<Param> parameters, out int returnStatus)
        {
            var outputs = new List<Output>();
            var saved = vars;
            returnStatus = 0;
            try
            {
                returnStatus = CallProcedure(name, parameters, outputs);
            }
            catch (TSqlException e)
            {
                outputs.Add(new ErrorOutput { Error = e });
            }
            catch (Exception e) when (!(e is ReturnSignal || e is BreakSignal))
            {
                outputs.Add(new ErrorOutput { Error = new TSqlException(50000, e.Message) });
            }
            finally
            {
                vars = saved;
            }
            return outputs;
        }

        // ---- statements ----

        private void Run(Stmt s, List<Output> outputs)
        {
            switch (s)
            {
                case SqlStmt q: RunStatement(q.Toks, outputs); break;
                case BlockStmt b: foreach (Stmt x in b.Body) Run(x, outputs); break;
                case IfStmt f:
                    if (Condition(f.Cond)) Run(f.Then, outputs);
                    else if (f.Else != null) Run(f.Else, outputs);
                    break;
                case WhileStmt w:
                    while (Condition(w.Cond))
                    {
                        try { Run(w.Body, outputs); }
                        catch (BreakSignal br) { if (!br.Continue) break; }
                    }
                    break;
                case BreakStmt br: throw new BreakSignal { Continue = br.Continue };
                case TryStmt tc:
                    try { Run(tc.Try, outputs); }
                    catch (TSqlException e)
                    {
                        lastError = e;
                        Run(tc.Catch, outputs);
                    }
                    break;
                case DeclareStmt d:
                    foreach (var v in d.Vars)
                    {
                        var var = new Var { Type = v.Type };
                        vars[v.Name.ToLowerInvariant()] = var;
                        if (v.Init != null)
                            var.Value = Coerce(Evaluate(v.Init), v.Type);
                    }
                    break;
                case SetVarStmt sv:
                    {
                        if (!vars.TryGetValue(sv.Name.ToLowerInvariant(), out Var var))
                            throw new TSqlException(137, $"Must declare the scalar variable \"{sv.Name}\".", 15);
                        object value = Evaluate(sv.Expr);
                        if (sv.Op != "=")
                        {
                            var pair = new List<Tok>
                            {
                                new Tok { Kind = TK.Var, Value = sv.Name, Text = sv.Name },
                                new Tok { Kind = TK.Op, Text = sv.Op.Substring(0, 1), Value = sv.Op.Substring(0, 1) },
                                new Tok { Kind = TK.Var, Value = "@__rhs", Text = "@__rhs" },
                            };
                            vars["@__rhs"] = new Var { Value = value, Type = var.Type };
                            value = Evaluate(pair);
                            vars.Remove("@__rhs");
                        }
                        var.Value = Coerce(value, var.Type);
                        break;
                    }
                case SetOptionStmt so:
                    if (so.Toks.Count >= 2 && so.Toks[0].Is("NOCOUNT"))
                        noCount = so.Toks[1].Is("ON");
                    if (so.Toks.Count >= 2 && so.Toks[0].Is("FMTONLY"))
                        fmtOnly = so.Toks[1].Is("ON");
                    if (so.Toks.Count >= 2 && so.Toks[0].Is("NO_BROWSETABLE"))
                        browseTable = so.Toks[1].Is("ON");
                    break;
                case ExecStmt e: Exec(e.Toks, outputs); break;
                case ReturnStmt r:
                    throw new ReturnSignal { Status = r.Expr.Count > 0 ? Convert.ToInt32(Evaluate(r.Expr) ?? 0L, CultureInfo.InvariantCulture) : 0 };
                case TranStmt tr:
                    if (tr.Kind == "BEGIN") BeginTransaction();
                    else if (tr.Kind == "COMMIT") Commit();
                    else Rollback();
                    break;
                case UseStmt u:
                    {
                        string canonical = server.CanonicalName(u.Database);
                        if (canonical == null)
                            throw new TSqlException(911, $"Database '{u.Database}' does not exist. Make sure that the name is entered correctly.");
                        if (tranCount > 0 && !string.Equals(canonical, Database, StringComparison.OrdinalIgnoreCase))
                            throw new TSqlException(50000, "USE of another database inside a transaction is not supported by this SQL Server stand-in.");
                        string old = Database;
                        if (!string.Equals(canonical, Database, StringComparison.Ordinal))
                            OpenDatabase(canonical);
                        outputs.Add(new EnvDatabaseOutput { New = canonical, Old = old });
                        outputs.Add(new InfoOutput { Message = $"Changed database context to '{canonical}'." });
                        break;
                    }
                case PrintStmt pr:
                    outputs.Add(new InfoOutput { Message = Convert.ToString(Evaluate(pr.Expr), CultureInfo.InvariantCulture) });
                    break;
                case RaiseStmt rs: Raise(rs, outputs); break;
                case ProcStmt ps: DefineProcedure(ps); break;
            }
        }

        private void Raise(RaiseStmt rs, List<Output> outputs)
        {
            var toks = rs.Toks;
            if (toks.Count > 0 && toks[0].IsOp("(") && !rs.Throw)
                toks = toks.GetRange(1, Translator.Match(toks, 0) - 1);
            var args = SplitArgs(toks).Select(a => Evaluate(a)).ToList();
            if (rs.Throw)
            {
                if (args.Count == 0)
                    throw lastError ?? new TSqlException(10704, "To rethrow an error, a THROW statement must be used inside a CATCH block.");
                throw new TSqlException(Convert.ToInt32(args[0], CultureInfo.InvariantCulture), Convert.ToString(args[1], CultureInfo.InvariantCulture), 16);
            }
            int number = 50000;
            string message;
            if (args.Count > 0 && args[0] is long id) { number = (int)id; message = $"Error {id}"; }
            else message = Convert.ToString(args.Count > 0 ? args[0] : "", CultureInfo.InvariantCulture);
            int severity = args.Count > 1 ? Convert.ToInt32(args[1], CultureInfo.InvariantCulture) : 16;
            int argIndex = 3;
            message = System.Text.RegularExpressions.Regex.Replace(message, @"%[-+ 0#]*\d*(\.\d+)?[dsiuxXo]", m => argIndex < args.Count ? Convert.ToString(args[argIndex++], CultureInfo.InvariantCulture) : "(null)");
            if (severity <= 10)
                outputs.Add(new InfoOutput { Message = message });
            else
                throw new TSqlException(number, message, (byte)Math.Min(severity, 25));
        }

        private static List<List<Tok>> SplitArgs(List<Tok> toks)
        {
            var result = new List<List<Tok>>();
            var cur = new List<Tok>();
            int d = 0;
            foreach (Tok x in toks)
            {
                if (x.IsOp("(")) d++;
                if (x.IsOp(")")) d--;
                if (d == 0 && x.IsOp(",")) { result.Add(cur); cur = new List<Tok>(); continue; }
                cur.Add(x);
            }
            if (cur.Count > 0) result.Add(cur);
            return result;
        }

        // ---- EXEC and procedures ----

        private void Exec(List<Tok> toks, List<Output> outputs)
        {
            int i = 0;
            string returnVar = null;
            if (toks.Count > 2 && toks[0].Kind == TK.Var && toks[1].IsOp("="))
            {
                returnVar = toks[0].Value;
                i = 2;
            }
            if (i < toks.Count && toks[i].IsOp("("))
            {
                // EXEC ('...' + @x): dynamic SQL runs in its own scope.
                int close = Translator.Match(toks, i);
                string sql = Convert.ToString(Evaluate(toks.GetRange(i + 1, close - i - 1)), CultureInfo.InvariantCulture);
                var saved = vars;
                try
                {
                    vars = new Dictionary<string, Var>();
                    foreach (Stmt s in new Parser(sql).ParseAll())
                        Run(s, outputs);
                }
                finally { vars = saved; }
                return;
            }
            var nameParts = new List<string>();
            while (i < toks.Count && toks[i].IsOp(".")) i++;
            while (i < toks.Count && (toks[i].IsName || toks[i].Kind == TK.Var))
            {
                nameParts.Add(toks[i].Kind == TK.Var ? Convert.ToString(Lookup(toks[i].Value), CultureInfo.InvariantCulture) : toks[i].Value);
                i++;
                if (i < toks.Count && toks[i].IsOp("."))
                {
                    while (i < toks.Count && toks[i].IsOp(".")) i++;
                    continue;
                }
                break;
            }
            if (nameParts.Count == 0)
                throw new TSqlException(102, "Incorrect syntax near 'EXEC'.", 15);
            string name = nameParts[nameParts.Count - 1];
            var args = new List<Param>();
            var outTargets = new Dictionary<Param, string>();
            foreach (var arg in SplitArgs(toks.GetRange(i, toks.Count - i)))
            {
                var a = arg;
                var p = new Param();
                if (a.Count >= 2 && a[0].Kind == TK.Var && a[1].IsOp("="))
                {
                    p.Name = a[0].Value;
                    a = a.GetRange(2, a.Count - 2);
                }
                if (a.Count > 0 && (a[a.Count - 1].Is("OUTPUT") || a[a.Count - 1].Is("OUT")))
                {
                    p.IsOutput = true;
                    a = a.GetRange(0, a.Count - 1);
                    if (a.Count == 1 && a[0].Kind == TK.Var) outTargets[p] = a[0].Value;
                }
                if (a.Count == 1 && a[0].Is("DEFAULT"))
                    p.HasDefault = true;
                else
                {
                    p.Value = Evaluate(a);
                    p.Type = a.Count == 1 && a[0].Kind == TK.Var ? VariableType(a[0].Value) : null;
                }
                args.Add(p);
            }
            if (name.Equals("sp_executesql", StringComparison.OrdinalIgnoreCase))
            {
                string sql = Convert.ToString(args.Count > 0 ? args[0].Value : "", CultureInfo.InvariantCulture);
                var rest = args.Skip(2).ToList();
                if (args.Count > 1 && args[1].Value is string decl)
                    ApplyDeclarations(decl, rest);
                var saved = vars;
                try
                {
                    vars = new Dictionary<string, Var>();
                    foreach (Param p in rest)
                        if (p.Name != null) vars[p.Name.ToLowerInvariant()] = new Var { Type = p.Type, Value = p.Value };
                    foreach (Stmt s in new Parser(sql).ParseAll())
                        Run(s, outputs);
                    foreach (Param p in rest)
                        if (p.IsOutput && p.Name != null && vars.TryGetValue(p.Name.ToLowerInvariant(), out Var v)) p.Value = v.Value;
                }
                finally { vars = saved; }
                foreach (var kv in outTargets)
                    if (vars.TryGetValue(kv.Value.ToLowerInvariant(), out Var target)) target.Value = Coerce(kv.Key.Value, target.Type);
                return;
            }
            if (name.StartsWith("sp_tablecollations", StringComparison.OrdinalIgnoreCase))
            {
                outputs.Add(TableCollations(Convert.ToString(args.Count > 0 ? args[0].Value : "", CultureInfo.InvariantCulture)));
                return;
            }
            var outer = vars;
            int status;
            try { status = CallProcedure(name, args, outputs); }
            finally { vars = outer; }
            foreach (var kv in outTargets)
                if (vars.TryGetValue(kv.Value.ToLowerInvariant(), out Var target)) target.Value = Coerce(ToSqlite(kv.Key.Value), target.Type);
            if (returnVar != null && vars.TryGetValue(returnVar.ToLowerInvariant(), out Var rv))
                rv.Value = (long)status;
        }

        /// <summary>sp_tablecollations_100, which SqlBulkCopy asks for: each column's collation.</summary>
        private Output TableCollations(string table)
        {
            string bare = ObjName(table);
            var rows = new List<object[]>();
            var tr = new Translation { Sql = "SELECT cid + 1, name, type FROM pragma_table_info(@t)" };
            tr.Vars.Add("@t");
            var saved = vars;
            try
            {
                vars = new Dictionary<string, Var>(saved) { ["@t"] = new Var { Value = bare } };
                foreach (object[] r in Query(tr, out _, out _))
                {
                    bool text = SqlType.Parse(r[2] as string)?.IsText == true;
                    rows.Add(new object[] { (int)(long)r[0], (string)r[1], text ? SqlType.Collation : null, text ? "Cyrillic_General_CI_AS" : null });
                }
            }
            finally { vars = saved; }
            return new ResultOutput
            {
                Columns = new List<Column>
                {
                    new Column { Name = "colid", Type = SqlType.Of("int") },
                    new Column { Name = "name", Type = SqlType.Of("nvarchar", 128) },
                    new Column { Name = "tds_collation_100", Type = SqlType.Of("varbinary", 5) },
                    new Column { Name = "collation_name", Type = SqlType.Of("nvarchar", 128) },
                },
                Rows = rows,
            };
        }

        private void DefineProcedure(ProcStmt ps)
        {
            bool exists = Scalar("SELECT COUNT(*) FROM main.__procedures WHERE name = @n", ("@n", ps.Name)) is long n && n > 0;
            if (ps.Mode == "CREATE" && exists)
                throw new TSqlException(2714, $"There is already an object named '{ps.Name}' in the database.");
            if (ps.Mode == "ALTER" && !exists)
                throw new TSqlException(208, $"Invalid object name '{ps.Name}'.");
            // Check that the body reads, so that errors show at CREATE as they would on SQL Server.
            ParseProcedure(ps.Definition, out _, out _);
            Scalar("INSERT OR REPLACE INTO main.__procedures(name, definition, create_date) VALUES (@n, @d, " + Translator.NowLocal + ")", ("@n", ps.Name), ("@d", ps.Definition));
        }

        private static List<Stmt> ParseProcedure(string definition, out List<(string Name, SqlType Type, List<Tok> Default, bool Output)> parameters, out string name)
        {
            var toks = Lexer.Tokenize(definition);
            int i = 0;
            while (i < toks.Count && !(toks[i].Is("PROC") || toks[i].Is("PROCEDURE"))) i++;
            i++;
            var np = new Parser(definition, toks, i);
            name = np.ReadObjectName();
            i = toks.FindIndex(i, x => !(x.IsName || x.IsOp(".")) || x.Kind == TK.Var || x.Is("AS"));
            if (i < 0) i = toks.Count;
            if (i < toks.Count && toks[i].IsOp(";")) i += 2;
            bool paren = i < toks.Count && toks[i].IsOp("(");
            if (paren) i++;
            parameters = new List<(string, SqlType, List<Tok>, bool)>();
            while (i < toks.Count && toks[i].Kind == TK.Var)
            {
                string pname = toks[i].Value;
                i++;
                if (toks[i].Is("AS")) i++;
                var tp = new Parser(definition, toks, i);
                SqlType type = tp.ReadType(out _);
                i = TypeEnd(toks, i);
                List<Tok> dflt = null;
                if (i < toks.Count && toks[i].IsOp("="))
                {
                    i++;
                    dflt = new List<Tok>();
                    if (toks[i].IsOp("-")) dflt.Add(toks[i++]);
                    dflt.Add(toks[i++]);
                }
                bool output = false;
                while (i < toks.Count && (toks[i].Is("OUTPUT") || toks[i].Is("OUT") || toks[i].Is("READONLY")))
                {
                    output |= !toks[i].Is("READONLY");
                    i++;
                }
                parameters.Add((pname, type, dflt, output));
                if (i < toks.Count && toks[i].IsOp(",")) i++;
            }
            if (paren && i < toks.Count && toks[i].IsOp(")")) i++;
            if (i < toks.Count && toks[i].Is("WITH"))
                while (i < toks.Count && !toks[i].Is("AS")) i++;
            if (i >= toks.Count || !toks[i].Is("AS"))
                throw new TSqlException(102, $"Incorrect syntax near '{(i < toks.Count ? toks[i].Text : "end of batch")}'.", 15);
            i++;
            return new Parser(definition, toks, i).ParseAll();
        }

        private static int TypeEnd(List<Tok> toks, int i)
        {
            i++;
            while (i + 1 < toks.Count && toks[i].IsOp(".") && toks[i + 1].IsName) i += 2;
            if (i < toks.Count && toks[i].IsOp("(")) i = Translator.Match(toks, i) + 1;
            if (i < toks.Count && toks[i].Is("VARYING")) i++;
            return i;
        }

        private int CallProcedure(string name, List<Param> args, List<Output> outputs)
        {
            string bare = ObjName(name);
            string definition = Scalar("SELECT definition FROM main.__procedures WHERE name = @n", ("@n", bare)) as string;
            if (definition == null)
                throw new TSqlException(2812, $"Could not find stored procedure '{name}'.");
            if (++depth > 32)
            {
                depth = 0;
                throw new TSqlException(217, "Maximum stored procedure, function, trigger, or view nesting level exceeded (limit 32).");
            }
            try
            {
                var body = ParseProcedure(definition, out var parameters, out _);
                var scope = new Dictionary<string, Var>();
                int position = 0;
                foreach (var p in parameters)
                {
                    Param arg = args.FirstOrDefault(a => string.Equals(a.Name, p.Name, StringComparison.OrdinalIgnoreCase));
                    if (arg == null && position < args.Count && string.IsNullOrEmpty(args[position].Name))
                        arg = args[position];
                    position++;
                    object value;
                    if (arg != null && !arg.HasDefault)
                        value = ToSqlite(arg.Value);
                    else if (p.Default != null)
                        value = Evaluate(p.Default);
                    else
                        throw new TSqlException(201, $"Procedure or function '{bare}' expects parameter '{p.Name}', which was not supplied.");
                    scope[p.Name.ToLowerInvariant()] = new Var { Type = p.Type, Value = Coerce(value, p.Type) };
                }
                foreach (Param a in args)
                    if (!string.IsNullOrEmpty(a.Name) && !parameters.Any(p => string.Equals(p.Name, a.Name, StringComparison.OrdinalIgnoreCase)))
                        throw new TSqlException(8145, $"{a.Name} is not a parameter for procedure {bare}.");
                vars = scope;
                int status = 0;
                try
                {
                    foreach (Stmt s in body) Run(s, outputs);
                }
                catch (ReturnSignal r) { status = r.Status; }
                position = 0;
                foreach (var p in parameters)
                {
                    Param arg = args.FirstOrDefault(a => string.Equals(a.Name, p.Name, StringComparison.OrdinalIgnoreCase))
                        ?? (position < args.Count && string.IsNullOrEmpty(args[position].Name) ? args[position] : null);
                    position++;
                    if (arg != null && arg.IsOutput && p.Output)
                        arg.Value = FromSqlite(scope[p.Name.ToLowerInvariant()].Value, arg.Type ?? p.Type);
                }
                return status;
            }
            finally { depth--; }
        }

        // ---- values ----

        /// <summary>A .NET value as SQLite keeps it: integers, doubles, text (dates, GUIDs) and blobs.</summary>
        public static object ToSqlite(object v)
        {
            switch (v)
            {
                case null: return null;
                case DBNull _: return null;
                case bool b: return b ? 1L : 0L;
                case byte or short or int or long or sbyte or ushort or uint: return Convert.ToInt64(v, CultureInfo.InvariantCulture);
                case decimal d: return d == Math.Truncate(d) && Math.Abs(d) < long.MaxValue ? (object)(long)d : (double)d;
                case float f: return (double)f;
                case double _: return v;
                case DateTime dt: return FormatDate(dt);
                case DateTimeOffset dto: return FormatDate(dto.DateTime);
                case TimeSpan ts: return ts.ToString(@"hh\:mm\:ss\.fffffff", CultureInfo.InvariantCulture);
                case Guid g: return g.ToString().ToUpperInvariant();
                case string _: return v;
                case byte[] _: return v;
                default: return Convert.ToString(v, CultureInfo.InvariantCulture);
            }
        }

        public static string FormatDate(DateTime dt) => dt.ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture);

        private static object FromSqlite(object v, SqlType type)
        {
            if (v == null) return null;
            if (type == null) return v;
            try { return type.Name == "varchar" ? Convert.ToString(v, CultureInfo.InvariantCulture) : type.Name == "datetimeoffset" ? SqlType.ParseDate((string)v) : type.Convert(v); }
            catch { return v; }
        }

        /// <summary>Converts a value to a variable's declared type, as SET and parameter binding do.</summary>
        private static object Coerce(object v, SqlType type)
        {
            if (v == null || type == null) return v;
            try { return ToSqlite(type.Convert(v)); }
            catch (Exception)
            {
                if (type.Name == "nvarchar" || type.Name == "varchar") return Convert.ToString(v, CultureInfo.InvariantCulture);
                throw new TSqlException(245, $"Conversion failed when converting the value '{v}' to data type {type.Name}.");
            }
        }

        private object Lookup(string name)
        {
            if (!vars.TryGetValue(name.ToLowerInvariant(), out Var v))
                throw new TSqlException(137, $"Must declare the scalar variable \"{name}\".", 15);
            return v.Value;
        }

        private bool Condition(List<Tok> cond)
        {
            var tr = new Translator(this).Expression(cond);
            tr.Sql = "SELECT CASE WHEN (" + tr.Sql + ") THEN 1 ELSE 0 END";
            return Query(tr, out _, out _) is var rows && rows.Count > 0 && rows[0][0] is long l && l == 1;
        }

        private object Evaluate(List<Tok> expr)
        {
            if (expr.Count == 0) return null;
            var tr = new Translator(this).Expression(expr);
            tr.Sql = "SELECT " + tr.Sql;
            var rows = Query(tr, out _, out _);
            return rows.Count > 0 ? rows[0][0] : null;
        }
    }
}
