// Stands in for Microsoft SQL Server: reading and writing values in the TDS wire types (MS-TDS 2.2.5).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace SqlServerStandIn
{
    /// <summary>A column's or parameter's SQL Server type as TDS describes it.</summary>
    public class SqlType
    {
        public string Name;       // int, bigint, bit, float, decimal, nvarchar, varbinary, datetime, datetime2, date, uniqueidentifier
        public int Length = -1;   // nvarchar/varbinary length in characters/bytes, -1 for max
        public byte Precision = 18, Scale;

        /// <summary>Cyrillic_General_CI_AS: LCID 0x0419, ignore case, kana and width; varchar text is in code page 1251.</summary>
        public static readonly byte[] Collation = { 0x19, 0x04, 0xD0, 0x00, 0x00 };
        public static readonly Encoding AnsiEncoding = GetAnsi();

        private static Encoding GetAnsi()
        {
            Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
            return Encoding.GetEncoding(1251);
        }

        public static SqlType Of(string name, int length = -1, byte precision = 18, byte scale = 0)
            => new SqlType { Name = name, Length = length, Precision = precision, Scale = scale };

        /// <summary>Reads a T-SQL type name such as "nvarchar(50)", "decimal(18, 2)", "int IDENTITY" or "money".</summary>
        public static SqlType Parse(string text)
        {
            if (string.IsNullOrWhiteSpace(text))
                return null;
            string t = text.Trim().Trim('[', ']').ToLowerInvariant().Replace("[", "").Replace("]", "").Replace("\"", "");
            string name = t;
            var args = new List<string>();
            int p = t.IndexOf('(');
            if (p >= 0)
            {
                name = t.Substring(0, p).Trim();
                int q = t.IndexOf(')', p);
                foreach (string a in t.Substring(p + 1, (q < 0 ? t.Length : q) - p - 1).Split(','))
                    args.Add(a.Trim());
            }
            int sp = name.IndexOf(' ');
            if (sp > 0) name = name.Substring(0, sp);
            int len(int dflt) => args.Count == 0 ? dflt : (args[0] == "max" || args[0] == "-1") ? -1 : int.Parse(args[0], CultureInfo.InvariantCulture);
            switch (name)
            {
                case "int": case "integer": return Of("int");
                case "smallint": return Of("smallint");
                case "tinyint": return Of("tinyint");
                case "bigint": return Of("bigint");
                case "bit": case "boolean": return Of("bit");
                case "float": case "double": return Of("float");
                case "real": return Of("real");
                case "money": case "smallmoney": return Of("decimal", precision: 19, scale: 4);
                case "decimal": case "numeric":
                    return Of("decimal", precision: (byte)(args.Count > 0 ? int.Parse(args[0]) : 18), scale: (byte)(args.Count > 1 ? int.Parse(args[1]) : 0));
                case "nvarchar": case "varchar": case "nchar": case "char": case "sysname": case "xml":
                    { int l = name == "sysname" ? 128 : name == "xml" ? -1 : len(name.EndsWith("char") && !name.Contains("var") ? 1 : 4000); return Of("nvarchar", l > 4000 ? -1 : l); }
                case "ntext": case "text": return Of("nvarchar", -1);
                case "varbinary": case "binary": case "image": case "rowversion": case "timestamp": case "blob":
                    { int l = name == "image" ? -1 : len(8000); return Of("varbinary", l > 8000 ? -1 : l); }
                case "datetime": case "smalldatetime": return Of("datetime");
                case "datetime2": case "datetimeoffset": return Of("datetime2", scale: 7);
                case "date": return Of("date");
                case "time": return Of("time", scale: 7);
                case "uniqueidentifier": return Of("uniqueidentifier");
                default: return null;
            }
        }

        public bool IsText => Name == "nvarchar";

        /// <summary>Writes TYPE_INFO (MS-TDS 2.2.5.6).</summary>
        public void WriteTypeInfo(BinaryWriter w)
        {
            switch (Name)
            {
                case "int": w.Write((byte)0x26); w.Write((byte)4); break;
                case "smallint": w.Write((byte)0x26); w.Write((byte)2); break;
                case "tinyint": w.Write((byte)0x26); w.Write((byte)1); break;
                case "real": w.Write((byte)0x6D); w.Write((byte)4); break;
                case "bigint": w.Write((byte)0x26); w.Write((byte)8); break;
                case "bit": w.Write((byte)0x68); w.Write((byte)1); break;
                case "float": w.Write((byte)0x6D); w.Write((byte)8); break;
                case "decimal": w.Write((byte)0x6C); w.Write((byte)17); w.Write(Precision); w.Write(Scale); break;
                case "datetime": w.Write((byte)0x6F); w.Write((byte)8); break;
                case "datetime2": w.Write((byte)0x2A); w.Write((byte)7); break;
                case "date": w.Write((byte)0x28); break;
                case "time": w.Write((byte)0x29); w.Write((byte)7); break;
                case "uniqueidentifier": w.Write((byte)0x24); w.Write((byte)16); break;
                case "varbinary": w.Write((byte)0xA5); w.Write((ushort)(Length < 0 ? 0xFFFF : Length)); break;
                default: w.Write((byte)0xE7); w.Write((ushort)(Length < 0 ? 0xFFFF : Length * 2)); w.Write(Collation); break;
            }
        }

        /// <summary>Converts a value read from SQLite (long, double, string, byte[] or null) to this type; throws when it does not fit.</summary>
        public object Convert(object v)
        {
            if (v == null || v is DBNull) return null;
            var inv = CultureInfo.InvariantCulture;
            // An empty string converts to 0, and to 1900-01-01 as a date.
            if (v is string blank && blank.Trim().Length == 0 && Name is "int" or "bigint" or "smallint" or "tinyint" or "real" or "float" or "bit" or "datetime" or "datetime2" or "date")
                v = Name.StartsWith("date") ? "1900-01-01" : (object)0L;
            switch (Name)
            {
                case "int":
                    {
                        long l = v is string s ? long.Parse(s.Trim(), inv) : v is double d ? checked((long)d) : System.Convert.ToInt64(v, inv);
                        if (d2(v) != l) throw new FormatException();
                        return checked((int)l);
                    }
                case "bigint":
                    {
                        long l = v is string s ? long.Parse(s.Trim(), inv) : v is double d ? checked((long)d) : System.Convert.ToInt64(v, inv);
                        if (d2(v) != l) throw new FormatException();
                        return l;
                    }
                case "smallint": return checked((short)(int)Of("int").Convert(v));
                case "tinyint": return checked((byte)(int)Of("int").Convert(v));
                case "real": return (float)(double)SqlType.Of("float").Convert(v);
                case "bit":
                    if (v is string sb) return sb == "1" || sb.Equals("true", StringComparison.OrdinalIgnoreCase) ? true : sb == "0" || sb.Equals("false", StringComparison.OrdinalIgnoreCase) ? false : throw new FormatException();
                    return System.Convert.ToDouble(v, inv) != 0;
                case "float": return v is string sf ? double.Parse(sf, inv) : System.Convert.ToDouble(v, inv);
                case "decimal": return Math.Round(v is string sd ? decimal.Parse(sd, NumberStyles.Float, inv) : System.Convert.ToDecimal(v, inv), Scale, MidpointRounding.AwayFromZero);
                case "datetime": case "datetime2": case "date":
                    {
                        DateTime dt = v is string s ? ParseDate(s) : throw new FormatException();
                        return Name == "date" ? dt.Date : dt;
                    }
                case "time": return v is string st ? TimeSpan.Parse(st, inv) : throw new FormatException();
                case "uniqueidentifier": return v is string sg ? Guid.Parse(sg) : v is byte[] bg && bg.Length == 16 ? new Guid(bg) : throw new FormatException();
                case "varbinary": return v is byte[] b ? b : v is string s2 ? Encoding.Unicode.GetBytes(s2) : throw new FormatException();
                default:
                    if (v is string str) return str;
                    if (v is double dd) return dd.ToString("R", inv);
                    if (v is byte[]) throw new FormatException();
                    return System.Convert.ToString(v, inv);
            }
            static double d2(object o) => o is double d ? d : o is string s ? double.Parse(s, CultureInfo.InvariantCulture) : System.Convert.ToDouble(o, CultureInfo.InvariantCulture);
        }

        public static DateTime ParseDate(string s)
        {
            string[] formats = { "yyyy-MM-dd HH:mm:ss.FFFFFFF", "yyyy-MM-ddTHH:mm:ss.FFFFFFF", "yyyy-MM-dd", "yyyyMMdd", "yyyyMMdd HH:mm:ss.FFFFFFF", "yyyy-MM-dd HH:mm", "yyyy-MM-ddTHH:mm", "dd.MM.yyyy", "dd.MM.yyyy HH:mm:ss" };
            if (DateTime.TryParseExact(s.Trim(), formats, CultureInfo.InvariantCulture, DateTimeStyles.AllowWhiteSpaces, out DateTime dt))
                return dt;
            return DateTime.Parse(s, CultureInfo.InvariantCulture);
        }

        /// <summary>Writes one value of this type in a ROW or RETURNVALUE token.</summary>
        public void WriteValue(BinaryWriter w, object v)
        {
            switch (Name)
            {
                case "int": if (v == null) w.Write((byte)0); else { w.Write((byte)4); w.Write((int)v); } break;
                case "smallint": if (v == null) w.Write((byte)0); else { w.Write((byte)2); w.Write((short)v); } break;
                case "tinyint": if (v == null) w.Write((byte)0); else { w.Write((byte)1); w.Write((byte)v); } break;
                case "real": if (v == null) w.Write((byte)0); else { w.Write((byte)4); w.Write((float)v); } break;
                case "bigint": if (v == null) w.Write((byte)0); else { w.Write((byte)8); w.Write((long)v); } break;
                case "bit": if (v == null) w.Write((byte)0); else { w.Write((byte)1); w.Write((byte)((bool)v ? 1 : 0)); } break;
                case "float": if (v == null) w.Write((byte)0); else { w.Write((byte)8); w.Write((double)v); } break;
                case "decimal":
                    if (v == null) { w.Write((byte)0); break; }
                    {
                        decimal d = decimal.Round((decimal)v, Scale, MidpointRounding.AwayFromZero);
                        // The magnitude is the value times 10^scale, as a little-endian integer.
                        int[] bits = decimal.GetBits(d);
                        int curScale = (bits[3] >> 16) & 0xFF;
                        var mag = new System.Numerics.BigInteger(new byte[] { (byte)bits[0], (byte)(bits[0] >> 8), (byte)(bits[0] >> 16), (byte)(bits[0] >> 24), (byte)bits[1], (byte)(bits[1] >> 8), (byte)(bits[1] >> 16), (byte)(bits[1] >> 24), (byte)bits[2], (byte)(bits[2] >> 8), (byte)(bits[2] >> 16), (byte)(bits[2] >> 24), 0 });
                        mag *= System.Numerics.BigInteger.Pow(10, Scale - curScale);
                        w.Write((byte)17);
                        w.Write((byte)(d < 0 ? 0 : 1));
                        byte[] raw = mag.ToByteArray();
                        var buf = new byte[16];
                        Array.Copy(raw, buf, Math.Min(raw.Length, 16));
                        w.Write(buf);
                    }
                    break;
                case "datetime":
                    if (v == null) { w.Write((byte)0); break; }
                    {
                        DateTime dt = (DateTime)v;
                        var epoch = new DateTime(1900, 1, 1);
                        int days = (int)(dt.Date - epoch).TotalDays;
                        uint ticks = (uint)Math.Round((dt - dt.Date).TotalMilliseconds * 0.3);
                        w.Write((byte)8); w.Write(days); w.Write(ticks);
                    }
                    break;
                case "datetime2":
                    if (v == null) { w.Write((byte)0); break; }
                    {
                        DateTime dt = (DateTime)v;
                        w.Write((byte)8);
                        WriteTime(w, dt.TimeOfDay);
                        WriteDate(w, dt);
                    }
                    break;
                case "date":
                    if (v == null) { w.Write((byte)0); break; }
                    w.Write((byte)3); WriteDate(w, (DateTime)v);
                    break;
                case "time":
                    if (v == null) { w.Write((byte)0); break; }
                    w.Write((byte)5); WriteTime(w, (TimeSpan)v);
                    break;
                case "uniqueidentifier":
                    if (v == null) w.Write((byte)0); else { w.Write((byte)16); w.Write(((Guid)v).ToByteArray()); }
                    break;
                case "varbinary":
                    WriteVar(w, (byte[])v);
                    break;
                default:
                    WriteVar(w, v == null ? null : Encoding.Unicode.GetBytes((string)v));
                    break;
            }
        }

        private void WriteVar(BinaryWriter w, byte[] data)
        {
            if (Length >= 0)
            {
                if (data == null) w.Write((ushort)0xFFFF);
                else { w.Write((ushort)data.Length); w.Write(data); }
                return;
            }
            // PLP: total length, then chunks, then a zero terminator.
            if (data == null) { w.Write(ulong.MaxValue); return; }
            w.Write((ulong)data.Length);
            if (data.Length > 0) { w.Write((uint)data.Length); w.Write(data); }
            w.Write((uint)0);
        }

        private static void WriteTime(BinaryWriter w, TimeSpan t)
        {
            long units = t.Ticks; // scale 7: 100 ns units
            for (int i = 0; i < 5; i++) { w.Write((byte)(units & 0xFF)); units >>= 8; }
        }

        private static void WriteDate(BinaryWriter w, DateTime d)
        {
            int days = (int)(d.Date - DateTime.MinValue).TotalDays;
            w.Write((byte)(days & 0xFF)); w.Write((byte)((days >> 8) & 0xFF)); w.Write((byte)((days >> 16) & 0xFF));
        }
    }

    /// <summary>Reads TYPE_INFO and values of RPC parameters (MS-TDS 2.2.5.6, 2.2.6.6).</summary>
    public static class TdsValueReader
    {
        public static SqlType ReadTypeInfo(BinaryReader r, out byte tds, out int maxLen)
        {
            tds = r.ReadByte();
            maxLen = 0;
            switch (tds)
            {
                case 0x1F: return SqlType.Of("int");                       // NULLTYPE
                case 0x30: return SqlType.Of("tinyint");
                case 0x34: return SqlType.Of("smallint");
                case 0x38: return SqlType.Of("int");
                case 0x7F: return SqlType.Of("bigint");
                case 0x32: return SqlType.Of("bit");
                case 0x3B: return SqlType.Of("real");
                case 0x3E: return SqlType.Of("float");
                case 0x3C: case 0x7A: return SqlType.Of("decimal", precision: 19, scale: 4);
                case 0x3D: case 0x3A: return SqlType.Of("datetime");
                case 0x26: maxLen = r.ReadByte(); return SqlType.Of(maxLen == 8 ? "bigint" : maxLen == 2 ? "smallint" : maxLen == 1 ? "tinyint" : "int");
                case 0x68: maxLen = r.ReadByte(); return SqlType.Of("bit");
                case 0x6D: maxLen = r.ReadByte(); return SqlType.Of(maxLen == 4 ? "real" : "float");
                case 0x6E: maxLen = r.ReadByte(); return SqlType.Of("decimal", precision: 19, scale: 4);
                case 0x6F: maxLen = r.ReadByte(); return SqlType.Of("datetime");
                case 0x24: maxLen = r.ReadByte(); return SqlType.Of("uniqueidentifier");
                case 0x6A: case 0x6C: case 0x37: case 0x3F:
                    { maxLen = r.ReadByte(); byte p = r.ReadByte(); byte s = r.ReadByte(); return SqlType.Of("decimal", precision: p, scale: s); }
                case 0x28: return SqlType.Of("date");
                case 0x29: { byte s = r.ReadByte(); maxLen = s; return SqlType.Of("time", scale: s); }
                case 0x2A: { byte s = r.ReadByte(); maxLen = s; return SqlType.Of("datetime2", scale: s); }
                case 0x2B: { byte s = r.ReadByte(); maxLen = s; return SqlType.Of("datetimeoffset", scale: s); }
                case 0x25: case 0x2D: maxLen = r.ReadByte(); return SqlType.Of("varbinary", maxLen);
                case 0x27: case 0x2F: maxLen = r.ReadByte(); return SqlType.Of("varchar", maxLen);
                case 0xA5: case 0xAD: maxLen = r.ReadUInt16(); return SqlType.Of("varbinary", maxLen == 0xFFFF ? -1 : maxLen);
                case 0xA7: case 0xAF: maxLen = r.ReadUInt16(); r.ReadBytes(5); return SqlType.Of("varchar", maxLen == 0xFFFF ? -1 : maxLen);
                case 0xE7: case 0xEF: maxLen = r.ReadUInt16(); r.ReadBytes(5); return SqlType.Of("nvarchar", maxLen == 0xFFFF ? -1 : maxLen / 2);
                case 0x23: case 0x63: maxLen = r.ReadInt32(); r.ReadBytes(5); return SqlType.Of(tds == 0x63 ? "nvarchar" : "varchar", -1);
                case 0x22: maxLen = r.ReadInt32(); return SqlType.Of("varbinary", -1);
                case 0xF1: { byte schema = r.ReadByte(); if (schema != 0) { ReadBVarchar(r); ReadBVarchar(r); r.ReadBytes(r.ReadUInt16() * 2); } maxLen = 0xFFFF; return SqlType.Of("nvarchar", -1); }
                default: throw new TSqlException(8009, $"The incoming tabular data stream (TDS) remote procedure call (RPC) protocol stream is incorrect. Type 0x{tds:X2} is not supported here.");
            }
        }

        public static string ReadBVarchar(BinaryReader r) => Encoding.Unicode.GetString(r.ReadBytes(r.ReadByte() * 2));

        /// <summary>Reads a value; gives .NET values (int, long, bool, double, decimal, string, byte[], DateTime, TimeSpan, Guid) or null.</summary>
        public static object ReadValue(BinaryReader r, SqlType type, byte tds, int maxLen)
        {
            switch (tds)
            {
                case 0x1F: return null;
                case 0x30: return (int)r.ReadByte();
                case 0x34: return (int)r.ReadInt16();
                case 0x38: return r.ReadInt32();
                case 0x7F: return r.ReadInt64();
                case 0x32: return r.ReadByte() != 0;
                case 0x3B: return (double)r.ReadSingle();
                case 0x3E: return r.ReadDouble();
                case 0x3C: return Money8(r);
                case 0x7A: return r.ReadInt32() / 10000m;
                case 0x3D: return DateTime8(r);
                case 0x3A: return SmallDateTime(r);
            }
            if (tds == 0xE7 || tds == 0xEF || tds == 0xA7 || tds == 0xAF || tds == 0xA5 || tds == 0xAD || tds == 0xF1)
            {
                byte[] data;
                if (maxLen == 0xFFFF)
                    data = ReadPlp(r);
                else
                {
                    ushort len = r.ReadUInt16();
                    data = len == 0xFFFF ? null : r.ReadBytes(len);
                }
                if (data == null) return null;
                if (tds == 0xA5 || tds == 0xAD) return data;
                if (tds == 0xA7 || tds == 0xAF) return SqlType.AnsiEncoding.GetString(data);
                return Encoding.Unicode.GetString(data);
            }
            if (tds == 0x23 || tds == 0x63 || tds == 0x22)
            {
                int len = r.ReadInt32();
                if (len < 0) return null;
                byte[] data = r.ReadBytes(len);
                return tds == 0x22 ? data : tds == 0x63 ? Encoding.Unicode.GetString(data) : SqlType.AnsiEncoding.GetString(data);
            }
            {
                int len = r.ReadByte();
                if (len == 0) return tds == 0x25 || tds == 0x27 || tds == 0x2D || tds == 0x2F ? (tds == 0x25 || tds == 0x2D ? (object)Array.Empty<byte>() : "") : null;
                byte[] b = r.ReadBytes(len);
                var br = new BinaryReader(new MemoryStream(b));
                switch (tds)
                {
                    case 0x26: return len == 1 ? b[0] : len == 2 ? br.ReadInt16() : len == 4 ? br.ReadInt32() : (object)br.ReadInt64();
                    case 0x68: return b[0] != 0;
                    case 0x6D: return len == 4 ? br.ReadSingle() : br.ReadDouble();
                    case 0x6E: return len == 4 ? br.ReadInt32() / 10000m : Money8(br);
                    case 0x6F: return len == 4 ? SmallDateTime(br) : DateTime8(br);
                    case 0x24: return new Guid(b);
                    case 0x6A: case 0x6C: case 0x37: case 0x3F:
                        {
                            var mag = new System.Numerics.BigInteger(new ReadOnlySpan<byte>(b, 1, len - 1), isUnsigned: true);
                            decimal d = (decimal)mag / (decimal)Math.Pow(10, type.Scale);
                            return b[0] == 0 ? -d : d;
                        }
                    case 0x28: return ReadDate(b, 0);
                    case 0x29: return ReadTime(b, 0, len, type.Scale);
                    case 0x2A: { int tl = len - 3; return ReadDate(b, tl) + ReadTime(b, 0, tl, (byte)maxLen); }
                    case 0x2B: { int tl = len - 5; DateTime utc = ReadDate(b, tl) + ReadTime(b, 0, tl, (byte)maxLen); short off = BitConverter.ToInt16(b, len - 2); return utc.AddMinutes(off); }
                    case 0x25: case 0x2D: return b;
                    case 0x27: case 0x2F: return SqlType.AnsiEncoding.GetString(b);
                }
                throw new TSqlException(8009, $"Type 0x{tds:X2} is not supported here.");
            }
        }

        private static decimal Money8(BinaryReader r) { long hi = r.ReadInt32(); long lo = r.ReadUInt32(); return ((hi << 32) | lo) / 10000m; }
        private static DateTime DateTime8(BinaryReader r) { int days = r.ReadInt32(); uint ticks = r.ReadUInt32(); return new DateTime(1900, 1, 1).AddDays(days).AddTicks((long)Math.Round(ticks * (10000000.0 / 300))); }
        private static DateTime SmallDateTime(BinaryReader r) { ushort days = r.ReadUInt16(); ushort mins = r.ReadUInt16(); return new DateTime(1900, 1, 1).AddDays(days).AddMinutes(mins); }
        private static DateTime ReadDate(byte[] b, int at) => DateTime.MinValue.AddDays(b[at] | (b[at + 1] << 8) | (b[at + 2] << 16));
        private static TimeSpan ReadTime(byte[] b, int at, int len, byte scale)
        {
            long units = 0;
            for (int i = len - 1; i >= 0; i--) units = (units << 8) | b[at + i];
            for (int i = scale; i < 7; i++) units *= 10;
            return new TimeSpan(units);
        }

        public static byte[] ReadPlp(BinaryReader r)
        {
            ulong total = r.ReadUInt64();
            if (total == ulong.MaxValue) return null;
            var ms = new MemoryStream();
            while (true)
            {
                uint chunk = r.ReadUInt32();
                if (chunk == 0) break;
                ms.Write(r.ReadBytes((int)chunk));
            }
            return ms.ToArray();
        }
    }
}
