// Stands in for Microsoft SQL Server: the T-SQL built-in functions that SQLite lacks, registered on
// each SQLite connection (CONVERT/CAST with styles, DATEADD, DATEDIFF, DATEPART, LEN, CHARINDEX, ...).
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using Microsoft.Data.Sqlite;

namespace SqlServerStandIn
{
    public static class Functions
    {
        private static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

        private static object N(object v) => v is DBNull ? null : v;
        private static string S(object v) => N(v) == null ? null : v is double d ? d.ToString("R", Inv) : Convert.ToString(v, Inv);
        private static long L(object v) => v is string s ? (long)double.Parse(s, Inv) : Convert.ToInt64(v, Inv);
        private static double D(object v) => v is string s ? double.Parse(s, Inv) : Convert.ToDouble(v, Inv);
        // A date: text, an empty string (1900-01-01), days since 1900-01-01, or a 'yyyyMMdd' string that a datetime column's
        // numeric affinity kept as a number (beyond the last day a datetime holds, so no day count).
        private static DateTime T(object v) => v is string s ? (s.Trim().Length == 0 ? new DateTime(1900, 1, 1) : SqlType.ParseDate(s))
            : v is long l && l > 2958463 && DateTime.TryParseExact(l.ToString(Inv), "yyyyMMdd", Inv, DateTimeStyles.None, out DateTime ymd) ? ymd
            : new DateTime(1900, 1, 1).AddDays(D(v));

        public static void Register(SqliteConnection c, Engine engine)
        {
            void F(string name, Func<object[], object> f) =>
                c.CreateFunction<object>(name, args => f(args.Select(N).ToArray()), isDeterministic: false);

            // T-SQL LIKE: case-insensitive beyond ASCII (the server's collation is _CI_), with [abc] and [^abc] classes.
            // (Registered with their exact argument counts, so that they replace SQLite's built-in ones.)
            c.CreateFunction<object, object, object>("like", (p, v) => N(p) == null || N(v) == null ? null : (object)(LikeRegex(S(p), null).IsMatch(S(v)) ? 1L : 0L), isDeterministic: true);
            c.CreateFunction<object, object, object, object>("like", (p, v, e) => N(p) == null || N(v) == null ? null : (object)(LikeRegex(S(p), S(e)).IsMatch(S(v)) ? 1L : 0L), isDeterministic: true);
            c.CreateFunction<object, object>("upper", v => N(v) == null ? null : S(v).ToUpperInvariant(), isDeterministic: true);
            c.CreateFunction<object, object>("lower", v => N(v) == null ? null : S(v).ToLowerInvariant(), isDeterministic: true);
            F("__var", a => engine.ReadVariable(S(a[0])));
            F("__assign", a => engine.AssignVariable(S(a[0]), a[1]));
            F("__objname", a => a[0] == null ? null : Engine.ObjName(S(a[0])));
            F("__len", a => a[0] == null ? null : (object)(long)S(a[0]).TrimEnd(' ').Length);
            F("__datalength", a => a[0] == null ? null : a[0] is byte[] b ? b.Length : a[0] is string s ? (object)(long)(s.Length * 2) : 8L);
            F("__charindex", a =>
            {
                if (a[0] == null || a[1] == null) return null;
                int start = a.Length > 2 && a[2] != null ? Math.Max(0, (int)L(a[2]) - 1) : 0;
                string s = S(a[1]);
                if (start > s.Length) return 0L;
                return (long)(s.IndexOf(S(a[0]), start, StringComparison.OrdinalIgnoreCase) + 1);
            });
            F("__patindex", a =>
            {
                if (a[0] == null || a[1] == null) return null;
                string pattern = "^" + System.Text.RegularExpressions.Regex.Escape(S(a[0])).Replace("%", ".*").Replace("_", ".").Replace(@"\[", "[");
                var m = System.Text.RegularExpressions.Regex.Match(S(a[1]), pattern.TrimStart('^').TrimStart('.', '*'), System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                return m.Success ? (long)(m.Index + 1) : 0L;
            });
            F("__left", a => a[0] == null || a[1] == null ? null : new string(S(a[0]).Take((int)Math.Max(0, L(a[1]))).ToArray()));
            F("__right", a => { if (a[0] == null || a[1] == null) return null; string s = S(a[0]); int n = (int)Math.Min(s.Length, Math.Max(0, L(a[1]))); return s.Substring(s.Length - n); });
            F("__newid", a => Guid.NewGuid().ToString().ToUpperInvariant());
            F("__serverproperty", a =>
            {
                switch (S(a[0])?.ToLowerInvariant())
                {
                    case "productversion": return Server.ProductVersion;
                    case "productlevel": return "RTM";
                    case "edition": return "Developer Edition (64-bit)";
                    case "engineedition": return 3L;
                    case "productmajorversion": return Server.ProductVersion.Split('.')[0];
                    case "machinename": case "servername": return "LOCALHOST";
                    case "instancename": return null;
                    case "collation": return "Cyrillic_General_CI_AS";
                    case "isintegratedsecurityonly": return 0L;
                    case "isclustered": case "isfulltextinstalled": case "ishadrenabled": return 0L;
                    default: return null;
                }
            });
            F("__ceiling", a => a[0] == null ? null : a[0] is long ? a[0] : Math.Ceiling(D(a[0])));
            F("__floor", a => a[0] == null ? null : a[0] is long ? a[0] : Math.Floor(D(a[0])));
            F("__power", a => a[0] == null || a[1] == null ? null : a[0] is long && a[1] is long e && e >= 0 ? (object)(long)Math.Pow(D(a[0]), e) : Math.Pow(D(a[0]), D(a[1])));
            F("__sqrt", a => a[0] == null ? null : Math.Sqrt(D(a[0])));
            F("__isnumeric", a => a[0] is long || a[0] is double ? 1L : a[0] is string s && double.TryParse(s, NumberStyles.Float, Inv, out _) ? 1L : 0L);
            F("__str", a =>
            {
                if (a[0] == null) return null;
                int len = a.Length > 1 ? (int)L(a[1]) : 10, dec = a.Length > 2 ? (int)L(a[2]) : 0;
                string s = Math.Round(D(a[0]), dec, MidpointRounding.AwayFromZero).ToString("F" + dec, Inv);
                return s.Length > len ? new string('*', len) : s.PadLeft(len);
            });
            F("__format", a =>
            {
                if (a[0] == null || a[1] == null) return null;
                var culture = a.Length > 2 && a[2] != null ? CultureInfo.GetCultureInfo(S(a[2])) : Inv;
                string fmt = S(a[1]);
                if (a[0] is string s)
                    return DateTime.TryParse(s, Inv, DateTimeStyles.None, out DateTime dt) ? dt.ToString(fmt, culture) : s;
                if (a[0] is long l) return l.ToString(fmt, culture);
                return D(a[0]).ToString(fmt, culture);
            });
            F("__replicate", a => a[0] == null || a[1] == null ? null : string.Concat(Enumerable.Repeat(S(a[0]), (int)Math.Max(0, L(a[1])))));
            F("__space", a => a[0] == null ? null : new string(' ', (int)Math.Max(0, L(a[0]))));
            F("__reverse", a => a[0] == null ? null : new string(S(a[0]).Reverse().ToArray()));
            F("__stuff", a =>
            {
                if (a[0] == null || a[1] == null || a[2] == null) return null;
                string s = S(a[0]);
                int start = (int)L(a[1]) - 1, len = (int)L(a[2]);
                if (start < 0 || start > s.Length) return null;
                return s.Remove(start, Math.Min(len, s.Length - start)).Insert(start, S(a[3]) ?? "");
            });
            F("__concat", a => string.Concat(a.Select(x => S(x) ?? "")));
            F("__quotename", a => a[0] == null ? null : "[" + S(a[0]).Replace("]", "]]") + "]");
            F("__eomonth", a => { if (a[0] == null) return null; DateTime d = T(a[0]); if (a.Length > 1) d = d.AddMonths((int)L(a[1])); return new DateTime(d.Year, d.Month, DateTime.DaysInMonth(d.Year, d.Month)).ToString("yyyy-MM-dd", Inv); });
            F("__datefromparts", a => a.Any(x => x == null) ? null : new DateTime((int)L(a[0]), (int)L(a[1]), (int)L(a[2])).ToString("yyyy-MM-dd", Inv));
            F("__col_length", a =>
            {
                SqlType t = SqlType.Parse(S(a[0]));
                if (t == null) return S(a[0])?.ToUpperInvariant() == "INTEGER" ? 4L : (object)null;
                switch (t.Name)
                {
                    case "int": case "real": return 4L;
                    case "smallint": return 2L;
                    case "tinyint": return 1L;
                    case "bigint": case "float": case "datetime": return 8L;
                    case "bit": return 1L;
                    case "uniqueidentifier": return 16L;
                    case "decimal": return t.Precision <= 9 ? 5L : t.Precision <= 19 ? 9L : t.Precision <= 28 ? 13L : 17L;
                    case "nvarchar": return t.Length < 0 ? -1L : t.Length * 2L;
                    case "varbinary": return t.Length < 0 ? -1L : (long)t.Length;
                    default: return 8L;
                }
            });
            F("__convert", a => ConvertTo(S(a[0]), a[1], a.Length > 2 ? a[2] : null, strict: true));
            F("__try_convert", a => ConvertTo(S(a[0]), a[1], a.Length > 2 ? a[2] : null, strict: false));
            F("__dateadd", a =>
            {
                if (a[1] == null || a[2] == null) return null;
                DateTime d = T(a[2]);
                long n = L(a[1]);
                d = Part(S(a[0])) switch
                {
                    "year" => d.AddYears((int)n), "quarter" => d.AddMonths((int)n * 3), "month" => d.AddMonths((int)n),
                    "day" or "dayofyear" or "weekday" => d.AddDays(n), "week" => d.AddDays(7 * n), "hour" => d.AddHours(n),
                    "minute" => d.AddMinutes(n), "second" => d.AddSeconds(n), "millisecond" => d.AddMilliseconds(n),
                    _ => throw new SqliteException($"'{S(a[0])}' is not a recognized dateadd option.", 1)
                };
                return Engine.FormatDate(d);
            });
            F("__datediff", a =>
            {
                if (a[1] == null || a[2] == null) return null;
                DateTime x = T(a[1]), y = T(a[2]);
                return Part(S(a[0])) switch
                {
                    "year" => (long)(y.Year - x.Year),
                    "quarter" => (long)((y.Year - x.Year) * 4 + (y.Month - 1) / 3 - (x.Month - 1) / 3),
                    "month" => (long)((y.Year - x.Year) * 12 + y.Month - x.Month),
                    "day" or "dayofyear" => (long)(y.Date - x.Date).TotalDays,
                    "week" => (long)((y.Date.AddDays(-(int)y.DayOfWeek) - x.Date.AddDays(-(int)x.DayOfWeek)).TotalDays / 7),
                    "hour" => (long)(Trunc(y, TimeSpan.TicksPerHour) - Trunc(x, TimeSpan.TicksPerHour)) / TimeSpan.TicksPerHour,
                    "minute" => (long)(Trunc(y, TimeSpan.TicksPerMinute) - Trunc(x, TimeSpan.TicksPerMinute)) / TimeSpan.TicksPerMinute,
                    "second" => (long)(Trunc(y, TimeSpan.TicksPerSecond) - Trunc(x, TimeSpan.TicksPerSecond)) / TimeSpan.TicksPerSecond,
                    "millisecond" => (long)(y - x).TotalMilliseconds,
                    _ => throw new SqliteException($"'{S(a[0])}' is not a recognized datediff option.", 1)
                };
            });
            F("__datepart", a =>
            {
                if (a[1] == null) return null;
                DateTime d = T(a[1]);
                return Part(S(a[0])) switch
                {
                    "year" => (long)d.Year, "quarter" => (long)((d.Month - 1) / 3 + 1), "month" => (long)d.Month, "dayofyear" => (long)d.DayOfYear,
                    "day" => (long)d.Day, "week" => (long)((d.DayOfYear + (int)new DateTime(d.Year, 1, 1).DayOfWeek - 1) / 7 + 1),
                    "weekday" => (long)d.DayOfWeek + 1, "hour" => (long)d.Hour, "minute" => (long)d.Minute, "second" => (long)d.Second,
                    "millisecond" => (long)d.Millisecond,
                    _ => throw new SqliteException($"'{S(a[0])}' is not a recognized datepart option.", 1)
                };
            });
            F("__datename", a =>
            {
                if (a[1] == null) return null;
                DateTime d = T(a[1]);
                return Part(S(a[0])) switch
                {
                    "month" => d.ToString("MMMM", Inv), "weekday" => d.DayOfWeek.ToString(),
                    _ => DatePartText(S(a[0]), d)
                };
            });
        }

        private static readonly System.Collections.Concurrent.ConcurrentDictionary<string, System.Text.RegularExpressions.Regex> likes = new();

        private static System.Text.RegularExpressions.Regex LikeRegex(string pattern, string escape) => likes.GetOrAdd(pattern + "\u0001" + escape, _ =>
        {
            var sb = new StringBuilder("^");
            for (int i = 0; i < pattern.Length; i++)
            {
                char c = pattern[i];
                if (escape != null && escape.Length == 1 && c == escape[0] && i + 1 < pattern.Length)
                    sb.Append(System.Text.RegularExpressions.Regex.Escape(pattern[++i].ToString()));
                else if (c == '%') sb.Append(".*");
                else if (c == '_') sb.Append('.');
                else if (c == '[' && pattern.IndexOf(']', i + 1) > i + 1)
                {
                    int end = pattern.IndexOf(']', i + 1);
                    string set = pattern.Substring(i + 1, end - i - 1);
                    bool negate = set.StartsWith("^");
                    if (negate) set = set.Substring(1);
                    sb.Append('[').Append(negate ? "^" : "").Append(set.Replace("\\", "\\\\").Replace("[", "\\[")).Append(']');
                    i = end;
                }
                else sb.Append(System.Text.RegularExpressions.Regex.Escape(c.ToString()));
            }
            return new System.Text.RegularExpressions.Regex(sb.Append('$').ToString(), System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.Singleline | System.Text.RegularExpressions.RegexOptions.CultureInvariant);
        });

        /// <summary>NOCASE as the server's _CI_ collation: letters of every alphabet compare without case.</summary>
        public static int CompareNoCase(string x, string y)
        {
            int n = Math.Min(x.Length, y.Length);
            for (int i = 0; i < n; i++)
            {
                char a = char.ToLowerInvariant(x[i]), b = char.ToLowerInvariant(y[i]);
                if (a != b) return a < b ? -1 : 1;
            }
            return x.Length.CompareTo(y.Length);
        }

        private static string DatePartText(string part, DateTime d) => Part(part) switch
        {
            "year" => d.Year.ToString(Inv), "day" => d.Day.ToString(Inv), "hour" => d.Hour.ToString(Inv), "minute" => d.Minute.ToString(Inv),
            _ => d.ToString(Inv)
        };

        private static long Trunc(DateTime d, long unit) => d.Ticks / unit * unit;

        private static string Part(string p)
        {
            switch (p?.ToLowerInvariant())
            {
                case "yy": case "yyyy": case "year": return "year";
                case "qq": case "q": case "quarter": return "quarter";
                case "mm": case "m": case "month": return "month";
                case "dy": case "y": case "dayofyear": return "dayofyear";
                case "dd": case "d": case "day": return "day";
                case "wk": case "ww": case "week": return "week";
                case "dw": case "w": case "weekday": return "weekday";
                case "hh": case "hour": return "hour";
                case "mi": case "n": case "minute": return "minute";
                case "ss": case "s": case "second": return "second";
                case "ms": case "millisecond": return "millisecond";
                default: return p;
            }
        }

        private static readonly (int Style, string Format)[] Styles =
        {
            (1, "MM/dd/yy"), (101, "MM/dd/yyyy"), (2, "yy.MM.dd"), (102, "yyyy.MM.dd"), (3, "dd/MM/yy"), (103, "dd/MM/yyyy"),
            (4, "dd.MM.yy"), (104, "dd.MM.yyyy"), (5, "dd-MM-yy"), (105, "dd-MM-yyyy"), (6, "dd MMM yy"), (106, "dd MMM yyyy"),
            (108, "HH:mm:ss"), (8, "HH:mm:ss"), (10, "MM-dd-yy"), (110, "MM-dd-yyyy"), (11, "yy/MM/dd"), (111, "yyyy/MM/dd"),
            (12, "yyMMdd"), (112, "yyyyMMdd"), (20, "yyyy-MM-dd HH:mm:ss"), (120, "yyyy-MM-dd HH:mm:ss"), (21, "yyyy-MM-dd HH:mm:ss.fff"),
            (121, "yyyy-MM-dd HH:mm:ss.fff"), (23, "yyyy-MM-dd"), (126, "yyyy-MM-ddTHH:mm:ss.fff"), (127, "yyyy-MM-ddTHH:mm:ss.fff"), (114, "HH:mm:ss:fff"),
        };

        /// <summary>CAST and CONVERT: the value as SQLite keeps the target type (dates as text, GUIDs as upper-case text).</summary>
        public static object ConvertTo(string typeText, object v, object style, bool strict)
        {
            if (v == null) return null;
            SqlType type = SqlType.Parse(typeText) ?? SqlType.Of("nvarchar", 4000);
            string format = style == null ? null : Styles.FirstOrDefault(s => s.Style == L(style)).Format;
            try
            {
                // An empty string converts to 0 (as the int types below do; T makes it 1900-01-01 for the dates).
                if (v is string blank && blank.Trim().Length == 0 && type.Name is "bit" or "float" or "real")
                    v = 0L;
                switch (type.Name)
                {
                    case "int":
                    case "bigint":
                    case "smallint":
                    case "tinyint":
                        if (v is string si)
                        {
                            si = si.Trim();
                            if (si.Length == 0) return 0L;
                            return long.Parse(si, NumberStyles.AllowLeadingSign, Inv);
                        }
                        return v is double dv ? (object)(long)Math.Truncate(dv) : L(v);
                    case "bit":
                        if (v is string sb) return sb.Equals("true", StringComparison.OrdinalIgnoreCase) ? 1L : sb.Equals("false", StringComparison.OrdinalIgnoreCase) ? 0L : D(sb) != 0 ? 1L : 0L;
                        return D(v) != 0 ? 1L : 0L;
                    case "float":
                    case "real":
                        return D(v);
                    case "decimal":
                        {
                            double d = Math.Round(D(v), type.Scale, MidpointRounding.AwayFromZero);
                            return type.Scale == 0 && Math.Abs(d) < 9e18 ? (object)(long)d : d;
                        }
                    case "datetime":
                    case "datetime2":
                        {
                            DateTime dt = v is string s && format != null && DateTime.TryParseExact(s.Trim(), format, Inv, DateTimeStyles.None, out DateTime p) ? p : T(v);
                            return Engine.FormatDate(dt);
                        }
                    case "date":
                        {
                            DateTime dt = v is string s && format != null && DateTime.TryParseExact(s.Trim(), format, Inv, DateTimeStyles.None, out DateTime p) ? p : T(v);
                            return dt.ToString("yyyy-MM-dd", Inv);
                        }
                    case "time":
                        return T(v).ToString("HH:mm:ss.fffffff", Inv);
                    case "uniqueidentifier":
                        return Guid.Parse(S(v)).ToString().ToUpperInvariant();
                    case "varbinary":
                        return v is byte[] ? v : v is string sv ? Encoding.Unicode.GetBytes(sv) : BitConverter.GetBytes(L(v)).Reverse().ToArray();
                    default:
                        {
                            string s;
                            if (v is string text && format != null && LooksLikeDate(text))
                                s = SqlType.ParseDate(text).ToString(format, Inv);
                            else if (v is byte[] b)
                                s = Encoding.Unicode.GetString(b);
                            else
                                s = S(v);
                            if (type.Length > 0 && s.Length > type.Length) s = s.Substring(0, type.Length);
                            return s;
                        }
                }
            }
            catch (Exception) when (!strict)
            {
                return null;
            }
            catch (Exception)
            {
                throw new SqliteException($"Conversion failed when converting the value '{v}' to data type {type.Name}.", 1);
            }
        }

        private static bool LooksLikeDate(string s) => System.Text.RegularExpressions.Regex.IsMatch(s, @"^\d{4}-\d{2}-\d{2}");
    }
}
