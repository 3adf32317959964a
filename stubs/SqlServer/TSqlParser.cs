// Stands in for Microsoft SQL Server: reads T-SQL text into tokens and statements (batches, IF/ELSE,
// BEGIN/END, WHILE, DECLARE, SET, EXEC, CREATE PROCEDURE and the plain statements SQLite runs).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace SqlServerStandIn
{
    public enum TK { Word, Quoted, String, Number, Var, SysVar, Op, Semi, Hex, Raw }

    public class Tok
    {
        public TK Kind;
        public string Text;   // as written
        public string Value;  // name without brackets, string without quotes
        public int Pos;
        public string Up => Kind == TK.Word ? Value.ToUpperInvariant() : null;
        public bool Is(string word) => Kind == TK.Word && string.Equals(Value, word, StringComparison.OrdinalIgnoreCase);
        public bool IsOp(string op) => (Kind == TK.Op || Kind == TK.Semi) && Text == op;
        public bool IsName => Kind == TK.Word || Kind == TK.Quoted;
        public override string ToString() => Text;
    }

    public static class Lexer
    {
        public static List<string> SplitGo(string sql)
        {
            var batches = new List<string>();
            var current = new StringBuilder();
            foreach (string line in sql.Replace("\r\n", "\n").Split('\n'))
            {
                if (Regex.IsMatch(line, @"^\s*GO\s*(--.*)?$", RegexOptions.IgnoreCase))
                {
                    batches.Add(current.ToString());
                    current.Clear();
                }
                else
                    current.Append(line).Append('\n');
            }
            batches.Add(current.ToString());
            return batches.Where(b => b.Trim().Length > 0).ToList();
        }

        public static List<Tok> Tokenize(string s)
        {
            var list = new List<Tok>();
            int i = 0;
            while (i < s.Length)
            {
                char c = s[i];
                if (char.IsWhiteSpace(c)) { i++; continue; }
                if (c == '-' && i + 1 < s.Length && s[i + 1] == '-')
                {
                    while (i < s.Length && s[i] != '\n') i++;
                    continue;
                }
                if (c == '/' && i + 1 < s.Length && s[i + 1] == '*')
                {
                    int depth = 0;
                    do
                    {
                        if (i + 1 < s.Length && s[i] == '/' && s[i + 1] == '*') { depth++; i += 2; }
                        else if (i + 1 < s.Length && s[i] == '*' && s[i + 1] == '/') { depth--; i += 2; }
                        else i++;
                    } while (depth > 0 && i < s.Length);
                    continue;
                }
                int start = i;
                if ((c == 'N' || c == 'n') && i + 1 < s.Length && s[i + 1] == '\'')
                {
                    i++;
                    string v = ReadQuoted(s, ref i, '\'', '\'');
                    list.Add(new Tok { Kind = TK.String, Text = s.Substring(start, i - start), Value = v, Pos = start });
                    continue;
                }
                if (c == '\'')
                {
                    string v = ReadQuoted(s, ref i, '\'', '\'');
                    list.Add(new Tok { Kind = TK.String, Text = s.Substring(start, i - start), Value = v, Pos = start });
                    continue;
                }
                if (c == '[')
                {
                    string v = ReadQuoted(s, ref i, '[', ']');
                    list.Add(new Tok { Kind = TK.Quoted, Text = s.Substring(start, i - start), Value = v, Pos = start });
                    continue;
                }
                if (c == '"')
                {
                    string v = ReadQuoted(s, ref i, '"', '"');
                    list.Add(new Tok { Kind = TK.Quoted, Text = s.Substring(start, i - start), Value = v, Pos = start });
                    continue;
                }
                if (c == '0' && i + 1 < s.Length && (s[i + 1] == 'x' || s[i + 1] == 'X'))
                {
                    i += 2;
                    while (i < s.Length && Uri.IsHexDigit(s[i])) i++;
                    list.Add(new Tok { Kind = TK.Hex, Text = s.Substring(start, i - start), Value = s.Substring(start + 2, i - start - 2), Pos = start });
                    continue;
                }
                if (char.IsDigit(c) || (c == '.' && i + 1 < s.Length && char.IsDigit(s[i + 1])))
                {
                    while (i < s.Length && (char.IsDigit(s[i]) || s[i] == '.')) i++;
                    if (i < s.Length && (s[i] == 'e' || s[i] == 'E') && i + 1 < s.Length && (char.IsDigit(s[i + 1]) || s[i + 1] == '-' || s[i + 1] == '+'))
                    {
                        i += 2;
                        while (i < s.Length && char.IsDigit(s[i])) i++;
                    }
                    list.Add(new Tok { Kind = TK.Number, Text = s.Substring(start, i - start), Value = s.Substring(start, i - start), Pos = start });
                    continue;
                }
                if (c == '@')
                {
                    bool sys = i + 1 < s.Length && s[i + 1] == '@';
                    i += sys ? 2 : 1;
                    while (i < s.Length && (char.IsLetterOrDigit(s[i]) || s[i] == '_' || s[i] == '#' || s[i] == '$' || s[i] == '@')) i++;
                    list.Add(new Tok { Kind = sys ? TK.SysVar : TK.Var, Text = s.Substring(start, i - start), Value = s.Substring(start, i - start), Pos = start });
                    continue;
                }
                if (char.IsLetter(c) || c == '_' || c == '#')
                {
                    while (i < s.Length && (char.IsLetterOrDigit(s[i]) || s[i] == '_' || s[i] == '#' || s[i] == '$' || s[i] == '@')) i++;
                    list.Add(new Tok { Kind = TK.Word, Text = s.Substring(start, i - start), Value = s.Substring(start, i - start), Pos = start });
                    continue;
                }
                if (c == ';')
                {
                    i++;
                    list.Add(new Tok { Kind = TK.Semi, Text = ";", Value = ";", Pos = start });
                    continue;
                }
                string[] ops = { "<>", "<=", ">=", "!=", "!<", "!>", "+=", "-=", "*=", "/=", "||", "::" };
                string op = ops.FirstOrDefault(o => string.CompareOrdinal(s, i, o, 0, 2) == 0);
                if (op == null) op = c.ToString();
                i += op.Length;
                list.Add(new Tok { Kind = TK.Op, Text = op, Value = op, Pos = start });
            }
            return list;
        }

        private static string ReadQuoted(string s, ref int i, char open, char close)
        {
            var sb = new StringBuilder();
            i++;
            while (i < s.Length)
            {
                if (s[i] == close)
                {
                    if (i + 1 < s.Length && s[i + 1] == close) { sb.Append(close); i += 2; continue; }
                    i++;
                    return sb.ToString();
                }
                sb.Append(s[i++]);
            }
            throw new TSqlException(105, $"Unclosed quotation mark after the character string '{sb}'.", 15);
        }
    }

    // ---- statements ----

    public abstract class Stmt { public string Text; }
    public class SqlStmt : Stmt { public List<Tok> Toks; }
    public class IfStmt : Stmt { public List<Tok> Cond; public Stmt Then, Else; }
    public class WhileStmt : Stmt { public List<Tok> Cond; public Stmt Body; }
    public class BlockStmt : Stmt { public List<Stmt> Body = new List<Stmt>(); }
    public class TryStmt : Stmt { public BlockStmt Try, Catch; }
    public class DeclareStmt : Stmt { public List<(string Name, SqlType Type, List<Tok> Init)> Vars = new List<(string, SqlType, List<Tok>)>(); }
    public class SetVarStmt : Stmt { public string Name; public string Op; public List<Tok> Expr; }
    public class SetOptionStmt : Stmt { public List<Tok> Toks; }
    public class ExecStmt : Stmt { public List<Tok> Toks; }
    public class ReturnStmt : Stmt { public List<Tok> Expr; }
    public class TranStmt : Stmt { public string Kind; }
    public class UseStmt : Stmt { public string Database; }
    public class RaiseStmt : Stmt { public List<Tok> Toks; public bool Throw; }
    public class PrintStmt : Stmt { public List<Tok> Expr; }
    public class ProcStmt : Stmt { public string Name; public string Mode; public string Definition; }
    public class BreakStmt : Stmt { public bool Continue; }

    public class Parser
    {
        private readonly List<Tok> t;
        private readonly string source;
        private int p;

        private static readonly HashSet<string> StartWords = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            "SELECT", "INSERT", "UPDATE", "DELETE", "CREATE", "ALTER", "DROP", "IF", "BEGIN", "DECLARE", "SET", "EXEC", "EXECUTE",
            "RETURN", "WHILE", "USE", "PRINT", "RAISERROR", "THROW", "TRUNCATE", "MERGE", "COMMIT", "ROLLBACK", "BREAK", "CONTINUE", "GOTO", "WITH"
        };

        public Parser(string source)
        {
            this.source = source;
            t = Lexer.Tokenize(source);
        }

        public Parser(string source, List<Tok> tokens, int start)
        {
            this.source = source;
            t = tokens;
            p = start;
        }

        public List<Tok> Tokens => t;

        private Tok Peek(int k = 0) => p + k < t.Count ? t[p + k] : null;
        private bool PeekIs(string word, int k = 0) => Peek(k)?.Is(word) == true;

        public List<Stmt> ParseAll()
        {
            var list = new List<Stmt>();
            while (true)
            {
                while (Peek()?.Kind == TK.Semi) p++;
                if (Peek() == null) break;
                // A batch that begins with a procedure's name runs it, as EXEC does
                if (list.Count == 0 && Peek().IsName && !StartWords.Contains(Peek().Value)
                    && (Peek(1) == null || Peek(1).Kind == TK.Semi || Peek(1).Kind == TK.Var || Peek(1).IsOp(".")))
                {
                    int startPos = Peek().Pos;
                    var exec = new ExecStmt { Toks = ReadExpression() };
                    exec.Text = source.Substring(startPos, (p < t.Count ? t[p].Pos : source.Length) - startPos).Trim();
                    list.Add(exec);
                    continue;
                }
                list.Add(ParseStatement());
            }
            return list;
        }

        private Exception Syntax(Tok at) => new TSqlException(102, $"Incorrect syntax near '{at?.Text ?? "end of batch"}'.", 15);

        public Stmt ParseStatement()
        {
            while (Peek()?.Kind == TK.Semi) p++;
            Tok first = Peek();
            if (first == null) throw Syntax(null);
            int startPos = first.Pos;
            Stmt s = ParseStatementInner();
            int endPos = p < t.Count ? t[p].Pos : source.Length;
            s.Text ??= source.Substring(startPos, Math.Max(0, endPos - startPos)).Trim();
            return s;
        }

        private Stmt ParseStatementInner()
        {
            Tok first = Peek();
            string w = first.Up;
            switch (w)
            {
                case "IF":
                    {
                        p++;
                        var cond = ReadExpression();
                        var stmt = new IfStmt { Cond = cond, Then = ParseStatement() };
                        while (Peek()?.Kind == TK.Semi) p++;
                        if (PeekIs("ELSE")) { p++; stmt.Else = ParseStatement(); }
                        return stmt;
                    }
                case "WHILE":
                    {
                        p++;
                        var cond = ReadExpression();
                        return new WhileStmt { Cond = cond, Body = ParseStatement() };
                    }
                case "BEGIN":
                    if (PeekIs("TRAN", 1) || PeekIs("TRANSACTION", 1))
                    {
                        p += 2;
                        if (Peek()?.IsName == true && !StartWords.Contains(Peek().Value) && !PeekIs("ELSE") && !PeekIs("END")) p++;
                        return new TranStmt { Kind = "BEGIN" };
                    }
                    if (PeekIs("TRY", 1))
                    {
                        p += 2;
                        var tryBlock = ParseBlockUntil("END", "TRY");
                        if (!(PeekIs("BEGIN") && PeekIs("CATCH", 1))) throw Syntax(Peek());
                        p += 2;
                        var catchBlock = ParseBlockUntil("END", "CATCH");
                        return new TryStmt { Try = tryBlock, Catch = catchBlock };
                    }
                    {
                        p++;
                        var block = new BlockStmt();
                        while (true)
                        {
                            while (Peek()?.Kind == TK.Semi) p++;
                            if (Peek() == null) throw Syntax(null);
                            if (PeekIs("END")) { p++; break; }
                            block.Body.Add(ParseStatement());
                        }
                        return block;
                    }
                case "DECLARE":
                    {
                        p++;
                        var d = new DeclareStmt();
                        while (true)
                        {
                            Tok name = Peek();
                            if (name?.Kind != TK.Var) throw Syntax(name);
                            p++;
                            if (PeekIs("AS")) p++;
                            if (PeekIs("TABLE") || PeekIs("CURSOR"))
                                throw new TSqlException(50000, $"DECLARE {Peek().Value} is not supported by this SQL Server stand-in.");
                            SqlType type = ReadType(out _);
                            List<Tok> init = null;
                            if (Peek()?.IsOp("=") == true) { p++; init = ReadExpression(stopAtComma: true); }
                            d.Vars.Add((name.Value, type, init));
                            if (Peek()?.IsOp(",") == true) { p++; continue; }
                            break;
                        }
                        return d;
                    }
                case "SET":
                    if (Peek(1)?.Kind == TK.Var)
                    {
                        p++;
                        string name = Peek().Value;
                        p++;
                        Tok op = Peek();
                        if (op == null || !(op.IsOp("=") || op.IsOp("+=") || op.IsOp("-=") || op.IsOp("*=") || op.IsOp("/="))) throw Syntax(op);
                        p++;
                        return new SetVarStmt { Name = name, Op = op.Text, Expr = ReadExpression() };
                    }
                    {
                        p++;
                        var toks = new List<Tok>();
                        while (Peek() != null && Peek().Kind != TK.Semi && !(Peek().Kind == TK.Word && (StartWords.Contains(Peek().Value) || Peek().Is("ELSE") || Peek().Is("END"))))
                            toks.Add(t[p++]);
                        return new SetOptionStmt { Toks = toks };
                    }
                case "EXEC":
                case "EXECUTE":
                    p++;
                    return new ExecStmt { Toks = ReadExpression() };
                case "RETURN":
                    p++;
                    return new ReturnStmt { Expr = ReadExpression() };
                case "PRINT":
                    p++;
                    return new PrintStmt { Expr = ReadExpression() };
                case "RAISERROR":
                case "THROW":
                    p++;
                    return new RaiseStmt { Toks = ReadExpression(), Throw = w == "THROW" };
                case "BREAK":
                case "CONTINUE":
                    p++;
                    return new BreakStmt { Continue = w == "CONTINUE" };
                case "COMMIT":
                case "ROLLBACK":
                    p++;
                    if (PeekIs("TRAN") || PeekIs("TRANSACTION") || PeekIs("WORK")) p++;
                    if (Peek()?.IsName == true && !StartWords.Contains(Peek().Value) && !PeekIs("ELSE") && !PeekIs("END")) p++;
                    return new TranStmt { Kind = w };
                case "USE":
                    {
                        p++;
                        Tok db = Peek();
                        if (db == null || !db.IsName) throw Syntax(db);
                        p++;
                        return new UseStmt { Database = db.Value };
                    }
                case "CREATE":
                case "ALTER":
                    {
                        int k = 1;
                        string mode = w;
                        if (PeekIs("OR", 1) && PeekIs("ALTER", 2)) { k = 3; mode = "CREATE OR ALTER"; }
                        if (PeekIs("PROC", k) || PeekIs("PROCEDURE", k))
                        {
                            // A procedure takes the rest of the batch as its body.
                            int startPos = first.Pos;
                            p += k + 1;
                            string name = ReadObjectName();
                            var proc = new ProcStmt { Name = name, Mode = mode, Definition = source.Substring(startPos).Trim() };
                            proc.Text = proc.Definition;
                            p = t.Count;
                            return proc;
                        }
                        if (PeekIs("VIEW", k) || PeekIs("FUNCTION", k) || PeekIs("TRIGGER", k))
                        {
                            var all = t.GetRange(p, t.Count - p);
                            p = t.Count;
                            return new SqlStmt { Toks = all };
                        }
                        break;
                    }
            }
            return new SqlStmt { Toks = ReadPlainStatement() };
        }

        private BlockStmt ParseBlockUntil(string end, string kind)
        {
            var block = new BlockStmt();
            while (true)
            {
                while (Peek()?.Kind == TK.Semi) p++;
                if (Peek() == null) throw Syntax(null);
                if (PeekIs(end) && PeekIs(kind, 1)) { p += 2; return block; }
                block.Body.Add(ParseStatement());
            }
        }

        /// <summary>Reads dbo.name, [dbo].[name] or name and gives the bare name.</summary>
        public string ReadObjectName()
        {
            string last = null;
            while (true)
            {
                Tok n = Peek();
                if (n == null || !n.IsName) break;
                last = n.Value;
                p++;
                if (Peek()?.IsOp(".") == true) { p++; continue; }
                break;
            }
            if (last == null) throw Syntax(Peek());
            return last;
        }

        /// <summary>Reads a type such as int, [nvarchar](50), decimal(18, 2), nvarchar(max).</summary>
        public SqlType ReadType(out string text)
        {
            Tok name = Peek();
            if (name == null || !name.IsName) throw Syntax(name);
            p++;
            // A schema-qualified type (sys.int) keeps its last part.
            while (Peek()?.IsOp(".") == true && Peek(1)?.IsName == true) { p++; name = Peek(); p++; }
            var sb = new StringBuilder(name.Value);
            if (Peek()?.IsOp("(") == true)
            {
                sb.Append('(');
                p++;
                while (Peek() != null && !Peek().IsOp(")")) sb.Append(t[p++].Value);
                p++;
                sb.Append(')');
            }
            if (PeekIs("VARYING")) p++;
            text = sb.ToString();
            return SqlType.Parse(text) ?? SqlType.Of("nvarchar", 4000);
        }

        /// <summary>Reads an expression or condition: up to a statement start, ELSE or END at depth 0.</summary>
        public List<Tok> ReadExpression(bool stopAtComma = false)
        {
            var toks = new List<Tok>();
            int depth = 0, cases = 0;
            while (Peek() != null)
            {
                Tok x = Peek();
                if (depth == 0)
                {
                    if (x.Kind == TK.Semi) break;
                    if (stopAtComma && x.IsOp(",")) break;
                    if (x.Kind == TK.Word)
                    {
                        string u = x.Up;
                        if (u == "CASE") cases++;
                        else if (u == "END") { if (cases == 0) break; cases--; }
                        else if (u == "ELSE" && cases == 0) break;
                        else if (StartWords.Contains(u) && cases == 0) break;
                    }
                }
                else if (x.Kind == TK.Word)
                {
                    if (x.Up == "CASE") cases++;
                    else if (x.Up == "END" && cases > 0) cases--;
                }
                if (x.IsOp("(")) depth++;
                if (x.IsOp(")")) { if (depth == 0) break; depth--; }
                toks.Add(x);
                p++;
            }
            return toks;
        }

        /// <summary>Reads one plain statement (SELECT, INSERT, CREATE TABLE...) up to the start of the next.</summary>
        private List<Tok> ReadPlainStatement()
        {
            var toks = new List<Tok> { t[p++] };
            string head = toks[0].Up;
            int depth = 0, cases = 0;
            bool sawValues = false, sawSelect = head == "SELECT", sawSet = false, sawDml = head != "WITH";
            while (Peek() != null)
            {
                Tok x = Peek();
                Tok prev = toks[toks.Count - 1];
                if (depth == 0)
                {
                    if (x.Kind == TK.Semi) break;
                    if (x.Kind == TK.Word)
                    {
                        string u = x.Up;
                        if (u == "CASE") cases++;
                        else if (u == "END") { if (cases == 0) break; cases--; }
                        else if (u == "ELSE") { if (cases == 0) break; }
                        else if (u == "VALUES") sawValues = true;
                        else if (StartWords.Contains(u) && cases == 0)
                        {
                            bool belongs = false;
                            string pu = prev.Up;
                            switch (u)
                            {
                                case "SELECT":
                                    belongs = pu == "UNION" || pu == "ALL" || pu == "EXCEPT" || pu == "INTERSECT"
                                        || (head == "INSERT" && !sawValues && !sawSelect)
                                        || (head == "WITH" && !sawDml)
                                        || (head == "CREATE" && pu == "AS");
                                    if (belongs) { sawSelect = true; sawDml = true; }
                                    break;
                                case "INSERT":
                                case "UPDATE":
                                case "DELETE":
                                case "MERGE":
                                    belongs = pu == "ON" || pu == "FOR" || pu == "THEN" || (head == "WITH" && !sawDml);
                                    if (belongs) sawDml = true;
                                    break;
                                case "SET":
                                    belongs = (head == "UPDATE" && !sawSet) || pu == "DELETE" || pu == "UPDATE" || head == "ALTER";
                                    if (belongs) sawSet = true;
                                    break;
                                case "DROP":
                                    belongs = head == "ALTER";
                                    break;
                                case "IF":
                                    belongs = pu == "TABLE" || pu == "VIEW" || pu == "PROCEDURE" || pu == "PROC" || pu == "INDEX" || pu == "DATABASE" || pu == "COLUMN" || pu == "CONSTRAINT" || pu == "FUNCTION" || pu == "TRIGGER";
                                    break;
                                case "EXEC":
                                case "EXECUTE":
                                    belongs = head == "INSERT" && !sawValues && !sawSelect;
                                    break;
                                case "WITH":
                                    belongs = true;
                                    break;
                                case "ROLLBACK":
                                    belongs = pu == "WITH";
                                    break;
                            }
                            if (!belongs) break;
                        }
                    }
                }
                else if (x.Kind == TK.Word)
                {
                    if (x.Up == "CASE") cases++;
                    else if (x.Up == "END" && cases > 0) cases--;
                }
                if (x.IsOp("(") && depth == 0 && head == "INSERT" && !sawValues && PeekIs("SELECT", 1)) sawSelect = true;
                if (x.IsOp("(")) depth++;
                if (x.IsOp(")")) { if (depth == 0) break; depth--; }
                toks.Add(x);
                p++;
            }
            return toks;
        }
    }
}
