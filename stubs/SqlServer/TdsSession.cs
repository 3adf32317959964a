// Stands in for Microsoft SQL Server: one client connection speaking TDS 7.x (MS-TDS): pre-login without
// encryption, login, SQL batches, RPC requests, transaction manager requests and attention.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Text;

namespace SqlServerStandIn
{
    public class TdsSession
    {
        private const byte PacketSqlBatch = 1, PacketRpc = 3, PacketBulkLoad = 7, PacketReply = 4, PacketAttention = 6, PacketTransaction = 14, PacketLogin7 = 16, PacketPrelogin = 18;
        private const ushort DoneMore = 0x01, DoneError = 0x02, DoneCount = 0x10, DoneAttn = 0x20;

        private readonly Server server;
        private readonly TcpClient client;
        private readonly NetworkStream stream;
        private int packetSize = 4096;
        private uint tdsVersion = 0x74000004;
        private Engine engine;
        private string loginDatabase;
        private long transactionId;

        public TdsSession(Server server, TcpClient client)
        {
            this.server = server;
            this.client = client;
            stream = client.GetStream();
        }

        public void Run()
        {
            try
            {
                while (true)
                {
                    byte type;
                    byte status;
                    byte[] message = ReadMessage(out type, out status);
                    if (message == null)
                        break;
                    try
                    {
                        // RESETCONNECTION (0x08) resets the session; RESETCONNECTIONSKIPTRAN (0x10), sent when a pooled
                        // connection is taken again inside its transaction, resets it and keeps the transaction.
                        if ((status & 0x18) != 0 && engine != null)
                            engine.ResetConnection(loginDatabase, (status & 0x10) != 0);
                        switch (type)
                        {
                            case PacketPrelogin: Prelogin(message); break;
                            case PacketLogin7: if (!Login(message)) return; break;
                            case PacketSqlBatch: SqlBatch(message); break;
                            case PacketRpc: Rpc(message); break;
                            case PacketTransaction: Transaction(message); break;
                            case PacketBulkLoad: BulkLoad(message); break;
                            case PacketAttention: Send(Done(0xFD, DoneAttn, 0, 0)); break;
                            default: return;
                        }
                    }
                    catch (Exception e) when (!(e is IOException))
                    {
                        // An error answers the request; the connection stays open.
                        var ms = new MemoryStream();
                        var w = new BinaryWriter(ms);
                        WriteError(w, e as TSqlException ?? new TSqlException(50000, e.Message));
                        w.Write(Done(0xFD, DoneError, 0, 0));
                        Send(ms.ToArray());
                    }
                }
            }
            catch (IOException) { }
            catch (Exception e)
            {
                Console.Error.WriteLine(e);
            }
            finally
            {
                engine?.Dispose();
                client.Close();
            }
        }

        // ---- packets ----

        private byte[] ReadMessage(out byte type, out byte status)
        {
            var ms = new MemoryStream();
            type = 0;
            status = 0;
            while (true)
            {
                byte[] header = ReadExactly(8);
                if (header == null)
                    return null;
                type = header[0];
                status = header[1];
                int length = (header[2] << 8) | header[3];
                byte[] body = ReadExactly(length - 8);
                if (body == null)
                    return null;
                ms.Write(body, 0, body.Length);
                if ((status & 0x01) != 0)
                    return ms.ToArray();
            }
        }

        private byte[] ReadExactly(int count)
        {
            var buffer = new byte[count];
            int read = 0;
            while (read < count)
            {
                int n = stream.Read(buffer, read, count - read);
                if (n <= 0)
                    return null;
                read += n;
            }
            return buffer;
        }

        private void Send(byte[] data, byte type = PacketReply)
        {
            int max = packetSize - 8;
            int offset = 0;
            byte packetId = 1;
            do
            {
                int chunk = Math.Min(max, data.Length - offset);
                bool last = offset + chunk >= data.Length;
                var packet = new byte[chunk + 8];
                packet[0] = type;
                packet[1] = (byte)(last ? 1 : 0);
                packet[2] = (byte)((chunk + 8) >> 8);
                packet[3] = (byte)((chunk + 8) & 0xFF);
                packet[6] = packetId++;
                Array.Copy(data, offset, packet, 8, chunk);
                stream.Write(packet, 0, packet.Length);
                offset += chunk;
            } while (offset < data.Length);
            stream.Flush();
        }

        // ---- pre-login and login ----

        private void Prelogin(byte[] message)
        {
            // Options: VERSION, ENCRYPTION (ENCRYPT_NOT_SUP), INSTOPT, THREADID, MARS, then TERMINATOR.
            var options = new List<(byte Token, byte[] Data)>
            {
                (0, new byte[] { 15, 0, 0x07, 0xD0, 0, 0 }),
                (1, new byte[] { 2 }),
                (2, new byte[] { 0 }),
                (3, new byte[0]),
                (4, new byte[] { 0 }),
            };
            var ms = new MemoryStream();
            int offset = options.Count * 5 + 1;
            foreach (var o in options)
            {
                ms.WriteByte(o.Token);
                ms.WriteByte((byte)(offset >> 8)); ms.WriteByte((byte)offset);
                ms.WriteByte((byte)(o.Data.Length >> 8)); ms.WriteByte((byte)o.Data.Length);
                offset += o.Data.Length;
            }
            ms.WriteByte(0xFF);
            foreach (var o in options)
                ms.Write(o.Data, 0, o.Data.Length);
            Send(ms.ToArray());
        }

        private bool Login(byte[] m)
        {
            tdsVersion = BitConverter.ToUInt32(m, 4);
            uint requestedPacket = BitConverter.ToUInt32(m, 8);
            string Field(int at)
            {
                int off = BitConverter.ToUInt16(m, at);
                int len = BitConverter.ToUInt16(m, at + 2);
                return Encoding.Unicode.GetString(m, off, len * 2);
            }
            string user = Field(40);
            // The password goes over with each byte's nibbles swapped and then XORed with 0xA5.
            int pOff = BitConverter.ToUInt16(m, 44), pLen = BitConverter.ToUInt16(m, 46);
            var pw = new byte[pLen * 2];
            for (int i = 0; i < pw.Length; i++)
            {
                byte b = (byte)(m[pOff + i] ^ 0xA5);
                pw[i] = (byte)((b << 4) | (b >> 4));
            }
            string password = Encoding.Unicode.GetString(pw);
            string appName = Field(48);
            string database = Field(68);
            int sspiLen = BitConverter.ToUInt16(m, 80);

            var ms = new MemoryStream();
            var w = new BinaryWriter(ms);
            if (sspiLen > 0 || !server.CheckLogin(user, password))
            {
                WriteError(w, new TSqlException(18456, $"Login failed for user '{user}'.", 14));
                w.Write(Done(0xFD, DoneError, 0, 0));
                Send(ms.ToArray());
                return false;
            }
            if (string.IsNullOrEmpty(database))
                database = "master";
            string canonical = server.CanonicalName(database);
            if (canonical == null)
            {
                WriteError(w, new TSqlException(4060, $"Cannot open database \"{database}\" requested by the login. The login failed.", 11));
                WriteError(w, new TSqlException(18456, $"Login failed for user '{user}'.", 14));
                w.Write(Done(0xFD, DoneError, 0, 0));
                Send(ms.ToArray());
                return false;
            }
            engine = new Engine(server, canonical);
            loginDatabase = canonical;
            if (requestedPacket >= 512 && requestedPacket <= 32767)
                packetSize = (int)requestedPacket;

            WriteEnvChange(w, 1, canonical, "master");
            WriteEnvChange(w, 7, SqlType.Collation, new byte[0]);
            WriteEnvChange(w, 4, packetSize.ToString(), packetSize.ToString());
            // LOGINACK
            var ack = new MemoryStream();
            var aw = new BinaryWriter(ack);
            aw.Write((byte)1);
            aw.Write(new[] { (byte)(tdsVersion >> 24), (byte)(tdsVersion >> 16), (byte)(tdsVersion >> 8), (byte)tdsVersion });
            WriteBVarchar(aw, "Microsoft SQL Server");
            aw.Write(new byte[] { 15, 0, 0x07, 0xD0 });
            w.Write((byte)0xAD);
            w.Write((ushort)ack.Length);
            w.Write(ack.ToArray());
            w.Write(Done(0xFD, 0, 0, 0));
            Send(ms.ToArray());
            return true;
        }

        // ---- requests ----

        private static int SkipAllHeaders(byte[] m)
        {
            // ALL_HEADERS starts with its own total length (TDS 7.2 and later).
            return (int)BitConverter.ToUInt32(m, 0);
        }

        private string bulkTable;
        private List<string> bulkColumns;

        private void SqlBatch(byte[] m)
        {
            int start = SkipAllHeaders(m);
            string sql = Encoding.Unicode.GetString(m, start, m.Length - start);
            if (System.Text.RegularExpressions.Regex.IsMatch(sql, @"^\s*insert\s+bulk\s", System.Text.RegularExpressions.RegexOptions.IgnoreCase))
            {
                // SqlBulkCopy: "insert bulk [table] ([col] type, ...) with (...)" names the columns; the rows follow in a BULKLOAD message.
                var toks = Lexer.Tokenize(sql);
                int open = toks.FindIndex(x => x.IsOp("("));
                bulkTable = string.Concat(toks.Skip(2).Take(open - 2).Select(x => x.IsName ? "[" + x.Value.Replace("]", "]]") + "]" : x.Text));
                int close = Translator.Match(toks, open);
                bulkColumns = new List<string>();
                int depth = 0;
                bool expectName = true;
                for (int i = open + 1; i < close; i++)
                {
                    if (toks[i].IsOp("(")) depth++;
                    else if (toks[i].IsOp(")")) depth--;
                    else if (depth == 0 && toks[i].IsOp(",")) { expectName = true; continue; }
                    if (expectName && depth == 0 && toks[i].IsName) { bulkColumns.Add(toks[i].Value); expectName = false; }
                }
                Send(Done(0xFD, 0, 0, 0));
                return;
            }
            List<Output> outputs = engine.ExecuteBatch(sql, new List<Param>());
            var ms = new MemoryStream();
            var w = new BinaryWriter(ms);
            WriteOutputs(w, outputs, 0xFD, final: true);
            Send(ms.ToArray());
        }

        private void Rpc(byte[] m)
        {
            var r = new BinaryReader(new MemoryStream(m));
            r.BaseStream.Position = SkipAllHeaders(m);
            var ms = new MemoryStream();
            var w = new BinaryWriter(ms);
            while (r.BaseStream.Position < m.Length)
            {
                ushort nameLen = r.ReadUInt16();
                string procName = null;
                int procId = 0;
                if (nameLen == 0xFFFF)
                    procId = r.ReadUInt16();
                else
                    procName = Encoding.Unicode.GetString(r.ReadBytes(nameLen * 2));
                r.ReadUInt16(); // option flags
                var parameters = new List<Param>();
                while (r.BaseStream.Position < m.Length)
                {
                    byte next = m[r.BaseStream.Position];
                    if (next == 0xFF || next == 0x80 || next == 0xFE)
                    {
                        r.ReadByte();
                        break;
                    }
                    string name = TdsValueReader.ReadBVarchar(r);
                    if (name.Length > 0 && name[0] != '@') name = "@" + name;
                    byte flags = r.ReadByte();
                    SqlType type = TdsValueReader.ReadTypeInfo(r, out byte tds, out int maxLen);
                    object value = TdsValueReader.ReadValue(r, type, tds, maxLen);
                    parameters.Add(new Param { Name = name, Type = type, Value = value, IsOutput = (flags & 1) != 0 });
                }
                ExecuteRpc(w, procName, procId, parameters);
            }
            Send(ms.ToArray());
        }

        private void ExecuteRpc(BinaryWriter w, string procName, int procId, List<Param> parameters)
        {
            List<Output> outputs;
            int returnStatus = 0;
            List<Param> returned;
            if (procId == 10 || (procName != null && Engine.NameIs(procName, "sp_executesql")))
            {
                // sp_executesql: the statement, the parameter declarations, then the parameters.
                string sql = parameters.Count > 0 ? parameters[0].Value as string : "";
                var rest = parameters.Count > 2 ? parameters.GetRange(2, parameters.Count - 2) : new List<Param>();
                if (parameters.Count > 1 && parameters[1].Value is string decl)
                    Engine.ApplyDeclarations(decl, rest);
                outputs = engine.ExecuteBatch(sql, rest);
                returned = rest;
            }
            else if (procName != null)
            {
                outputs = engine.ExecuteProcedure(procName, parameters, out returnStatus);
                returned = parameters;
            }
            else
            {
                outputs = new List<Output> { new ErrorOutput { Error = new TSqlException(2812, $"Could not find stored procedure with id {procId}.") } };
                returned = new List<Param>();
            }
            bool failed = WriteOutputs(w, outputs, 0xFF, final: false);
            w.Write((byte)0x79);
            w.Write(returnStatus);
            int ordinal = 0;
            foreach (Param p in returned)
            {
                ordinal++;
                if (!p.IsOutput)
                    continue;
                w.Write((byte)0xAC);
                w.Write((ushort)(ordinal - 1));
                WriteBVarchar(w, p.Name);
                w.Write((byte)0x01);
                w.Write((uint)0);
                w.Write((ushort)0x0001);
                SqlType t = p.Type.Name == "varchar" ? SqlType.Of("nvarchar", p.Type.Length) : p.Type.Name == "datetimeoffset" ? SqlType.Of("datetime2", scale: 7) : p.Type;
                object v;
                try { v = t.Convert(Engine.ToSqlite(p.Value)); } catch { v = null; }
                t.WriteTypeInfo(w);
                t.WriteValue(w, v);
            }
            w.Write(Done(0xFE, (ushort)(failed ? DoneError : 0), 0, 0));
        }

        /// <summary>The rows of a SqlBulkCopy: COLMETADATA, then ROW tokens, then DONE (MS-TDS 2.2.1.3).</summary>
        private void BulkLoad(byte[] m)
        {
            var r = new BinaryReader(new MemoryStream(m));
            var types = new List<(SqlType Type, byte Tds, int MaxLen)>();
            var rows = new List<object[]>();
            while (r.BaseStream.Position < m.Length)
            {
                byte token = r.ReadByte();
                if (token == 0x81)
                {
                    int count = r.ReadUInt16();
                    for (int i = 0; i < count && count != 0xFFFF; i++)
                    {
                        r.ReadUInt32();
                        r.ReadUInt16();
                        SqlType type = TdsValueReader.ReadTypeInfo(r, out byte tds, out int maxLen);
                        if (tds == 0x23 || tds == 0x63 || tds == 0x22)
                        {
                            int parts = r.ReadByte();
                            for (int k = 0; k < parts; k++) r.ReadBytes(r.ReadUInt16() * 2);
                        }
                        TdsValueReader.ReadBVarchar(r);
                        types.Add((type, tds, maxLen));
                    }
                }
                else if (token == 0xD1 || token == 0xD2)
                {
                    var row = new object[types.Count];
                    byte[] nulls = token == 0xD2 ? r.ReadBytes((types.Count + 7) / 8) : null;
                    for (int i = 0; i < types.Count; i++)
                    {
                        if (nulls != null && (nulls[i / 8] & (1 << (i % 8))) != 0) continue;
                        row[i] = TdsValueReader.ReadValue(r, types[i].Type, types[i].Tds, types[i].MaxLen);
                    }
                    rows.Add(row);
                }
                else
                    break;
            }
            var ms = new MemoryStream();
            var w = new BinaryWriter(ms);
            try
            {
                long inserted = engine.BulkInsert(bulkTable, bulkColumns, rows);
                w.Write(Done(0xFD, DoneCount, 0xC3, inserted));
            }
            catch (TSqlException e)
            {
                WriteError(w, e);
                w.Write(Done(0xFD, DoneError, 0, 0));
            }
            bulkTable = null;
            bulkColumns = null;
            Send(ms.ToArray());
        }

        private void Transaction(byte[] m)
        {
            int at = SkipAllHeaders(m);
            ushort request = BitConverter.ToUInt16(m, at);
            var ms = new MemoryStream();
            var w = new BinaryWriter(ms);
            switch (request)
            {
                case 5: // TM_BEGIN_XACT
                    engine.BeginTransaction();
                    transactionId++;
                    WriteEnvChange(w, 8, BitConverter.GetBytes(transactionId), new byte[0]);
                    break;
                case 7: // TM_COMMIT_XACT
                    engine.Commit();
                    WriteEnvChange(w, 9, new byte[0], BitConverter.GetBytes(transactionId));
                    break;
                case 8: // TM_ROLLBACK_XACT
                    engine.Rollback();
                    WriteEnvChange(w, 10, new byte[0], BitConverter.GetBytes(transactionId));
                    break;
                default:
                    throw new TSqlException(8525, "Distributed transactions are not supported here.");
            }
            w.Write(Done(0xFD, 0, 0, 0));
            Send(ms.ToArray());
        }

        // ---- tokens ----

        /// <summary>Writes the statements' results; statements inside an RPC end with DONEINPROC. Returns whether an error was written.</summary>
        private bool WriteOutputs(BinaryWriter w, List<Output> outputs, byte doneToken, bool final)
        {
            bool failed = false;
            int lastDone = -1;
            var dones = new List<long>();
            foreach (Output o in outputs)
            {
                switch (o)
                {
                    case ResultOutput rs:
                        WriteColumns(w, rs.Columns);
                        if (rs.Browse) WriteBrowseInfo(w, rs.Columns);
                        foreach (object[] row in rs.Rows)
                        {
                            w.Write((byte)0xD1);
                            for (int i = 0; i < row.Length; i++)
                                rs.Columns[i].Type.WriteValue(w, row[i]);
                        }
                        dones.Add(w.BaseStream.Position);
                        w.Write(Done(doneToken, (ushort)(DoneMore | (rs.NoCount ? 0 : DoneCount)), 0xC1, rs.Rows.Count));
                        break;
                    case CountOutput c:
                        dones.Add(w.BaseStream.Position);
                        w.Write(Done(doneToken, (ushort)(DoneMore | (c.HasCount ? DoneCount : 0)), c.Cmd, c.Count));
                        break;
                    case EnvDatabaseOutput env:
                        WriteEnvChange(w, 1, env.New, env.Old);
                        break;
                    case InfoOutput info:
                        WriteMessage(w, 0xAB, 0, 1, 0, info.Message);
                        break;
                    case ErrorOutput err:
                        WriteError(w, err.Error);
                        failed = true;
                        dones.Add(w.BaseStream.Position);
                        w.Write(Done(doneToken, DoneMore | DoneError, 0, 0));
                        break;
                }
            }
            if (final)
            {
                // The last DONE of a batch has no DONE_MORE bit.
                if (dones.Count > 0 && dones[dones.Count - 1] + 13 == w.BaseStream.Position)
                {
                    long end = w.BaseStream.Position;
                    w.BaseStream.Position = dones[dones.Count - 1] + 1;
                    ushort status = new BinaryReader(w.BaseStream).ReadUInt16();
                    w.BaseStream.Position = dones[dones.Count - 1] + 1;
                    w.Write((ushort)(status & ~DoneMore));
                    w.BaseStream.Position = end;
                }
                else
                    w.Write(Done(0xFD, (ushort)(failed ? DoneError : 0), 0, 0));
            }
            w.Flush();
            return failed;
        }

        private void WriteColumns(BinaryWriter w, List<Column> columns)
        {
            w.Write((byte)0x81);
            w.Write((ushort)columns.Count);
            foreach (Column c in columns)
            {
                w.Write((uint)0);
                w.Write((ushort)(0x0001 | 0x0008 | (c.IsIdentity ? 0x0010 : 0) | (c.IsKey ? 0x4000 : 0)));
                c.Type.WriteTypeInfo(w);
                WriteBVarchar(w, c.Name);
            }
        }

        /// <summary>TABNAME and COLINFO (browse mode): the base tables as dbo.name, then each column's table and status
        /// (0x04 an expression, 0x08 a key column, 0x20 a base column of another name, which follows).</summary>
        private static void WriteBrowseInfo(BinaryWriter w, List<Column> columns)
        {
            var tables = columns.Where(c => c.BaseTable != null).Select(c => c.BaseTable).Distinct(StringComparer.OrdinalIgnoreCase).ToList();
            var ms = new MemoryStream();
            var b = new BinaryWriter(ms);
            foreach (string table in tables)
            {
                b.Write((byte)2);
                foreach (string part in new[] { "dbo", table })
                {
                    b.Write((ushort)part.Length);
                    b.Write(Encoding.Unicode.GetBytes(part));
                }
            }
            w.Write((byte)0xA4);
            w.Write((ushort)ms.Length);
            w.Write(ms.ToArray());
            ms.SetLength(0);
            for (int i = 0; i < columns.Count; i++)
            {
                Column c = columns[i];
                int table = c.BaseTable == null ? 0 : tables.FindIndex(t => string.Equals(t, c.BaseTable, StringComparison.OrdinalIgnoreCase)) + 1;
                bool renamed = table > 0 && c.BaseColumn != c.Name;
                b.Write((byte)(i + 1));
                b.Write((byte)table);
                b.Write((byte)((table == 0 ? 0x04 : 0) | (c.IsKey ? 0x08 : 0) | (renamed ? 0x20 : 0)));
                if (renamed) WriteBVarchar(b, c.BaseColumn);
            }
            w.Write((byte)0xA5);
            w.Write((ushort)ms.Length);
            w.Write(ms.ToArray());
        }

        private static byte[] Done(byte token, ushort status, ushort cmd, long count)
        {
            var b = new byte[13];
            b[0] = token;
            BitConverter.GetBytes(status).CopyTo(b, 1);
            BitConverter.GetBytes(cmd).CopyTo(b, 3);
            BitConverter.GetBytes(count).CopyTo(b, 5);
            return b;
        }

        private static void WriteError(BinaryWriter w, TSqlException e) => WriteMessage(w, 0xAA, e.Number, e.Class, 1, e.Message);

        private static void WriteMessage(BinaryWriter w, byte token, int number, byte @class, byte state, string text)
        {
            var ms = new MemoryStream();
            var b = new BinaryWriter(ms);
            b.Write(number);
            b.Write(state);
            b.Write(@class);
            text ??= "";
            b.Write((ushort)text.Length);
            b.Write(Encoding.Unicode.GetBytes(text));
            WriteBVarchar(b, "LOCALHOST");
            WriteBVarchar(b, "");
            b.Write(1);
            w.Write(token);
            w.Write((ushort)ms.Length);
            w.Write(ms.ToArray());
        }

        private static void WriteEnvChange(BinaryWriter w, byte type, string newValue, string oldValue)
        {
            var ms = new MemoryStream();
            var b = new BinaryWriter(ms);
            b.Write(type);
            WriteBVarchar(b, newValue);
            WriteBVarchar(b, oldValue);
            w.Write((byte)0xE3);
            w.Write((ushort)ms.Length);
            w.Write(ms.ToArray());
        }

        private static void WriteEnvChange(BinaryWriter w, byte type, byte[] newValue, byte[] oldValue)
        {
            w.Write((byte)0xE3);
            w.Write((ushort)(3 + newValue.Length + oldValue.Length));
            w.Write(type);
            w.Write((byte)newValue.Length);
            w.Write(newValue);
            w.Write((byte)oldValue.Length);
            w.Write(oldValue);
        }

        private static void WriteBVarchar(BinaryWriter w, string s)
        {
            s ??= "";
            w.Write((byte)s.Length);
            w.Write(Encoding.Unicode.GetBytes(s));
        }
    }

    public class Param
    {
        public string Name;
        public SqlType Type;
        public object Value;
        public bool IsOutput;
        public bool HasDefault;
    }

    public class Column
    {
        public string Name;
        public SqlType Type;
        public bool IsIdentity;
        public string BaseTable, BaseColumn;
        public bool IsKey;
    }

    public abstract class Output { }
    public class ResultOutput : Output { public List<Column> Columns; public List<object[]> Rows; public bool NoCount; public bool Browse; }
    public class CountOutput : Output { public ushort Cmd; public long Count; public bool HasCount; }
    public class EnvDatabaseOutput : Output { public string New, Old; }
    public class InfoOutput : Output { public string Message; }
    public class ErrorOutput : Output { public TSqlException Error; }
}
