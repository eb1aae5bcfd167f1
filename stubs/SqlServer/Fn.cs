// Stand-in for SQL Server: T-SQL built-in functions (dates, CONVERT styles, strings) registered into SQLite.
using System;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;

namespace SqlServerStandIn
{
    static class Fn
    {
        static readonly CultureInfo Inv = CultureInfo.InvariantCulture;
        public const string DateFormat = "yyyy-MM-dd HH:mm:ss.fff";
        static readonly Regex Stored = new Regex(@"^\d{4}-\d{2}-\d{2} \d{2}:\d{2}:\d{2}\.\d{3}$");
        static readonly string[] Formats = { "yyyy-MM-dd HH:mm:ss.fff", "yyyy-MM-dd HH:mm:ss", "yyyy-MM-dd", "yyyyMMdd", "yyyy-MM-dd HH:mm", "yyyy-MM-ddTHH:mm:ss", "yyyy-MM-ddTHH:mm:ss.fff", "yyyy/MM/dd", "yyyy/MM/dd HH:mm:ss", "yyyyMMdd HH:mm:ss", "HH:mm:ss", "HH:mm" };

        public static string FormatDate(DateTime d) => d.ToString(DateFormat, Inv);
        public static bool IsStoredDate(string s) => Stored.IsMatch(s);
        public static string FormatDouble(double d) => d.ToString("R", Inv);

        public static DateTime? ParseDate(object v)
        {
            if (v == null || v is DBNull) return null;
            if (v is DateTime dt) return dt;
            if (v is long || v is double) return new DateTime(1900, 1, 1).AddDays(Convert.ToDouble(v));
            var s = v.ToString().Trim();
            if (s.Length < 4 || !char.IsDigit(s[0]) && !char.IsLetter(s[0])) return null;
            if (DateTime.TryParseExact(s, Formats, Inv, DateTimeStyles.AllowWhiteSpaces, out var r)) return r;
            if (Regex.IsMatch(s, @"^\d{4}[-/.]\d{1,2}[-/.]\d{1,2}") && DateTime.TryParse(s.Replace('.', '-'), Inv, DateTimeStyles.AllowWhiteSpaces, out r)) return r;
            if (Regex.IsMatch(s, @"^[A-Za-z]{3} ") && DateTime.TryParse(s, Inv, DateTimeStyles.AllowWhiteSpaces, out r)) return r;
            if (Regex.IsMatch(s, @"^\d{1,4}[-/]\d{1,2}[-/]\d{1,4}") && DateTime.TryParse(s, Inv, DateTimeStyles.AllowWhiteSpaces, out r)) return r;
            return null;
        }

        static bool Nul(object v) => v == null || v is DBNull;

        public static void Register(SqliteConnection c)
        {
            c.CreateFunction("__plus", (object a, object b) => Plus(a, b), true);
            c.CreateFunction("__minus", (object a, object b) => Minus(a, b), true);
            c.CreateFunction("__len", (object s) => Nul(s) ? null : (object)(long)Str(s).TrimEnd(' ').Length, true);
            c.CreateFunction<object>("__charindex", a =>
            {
                if (Nul(a[0]) || Nul(a[1])) return null;
                int start = a.Length > 2 && !Nul(a[2]) ? Math.Max(1, Convert.ToInt32(a[2])) : 1;
                var s = Str(a[1]);
                if (start > s.Length) return 0L;
                return (long)(s.IndexOf(Str(a[0]), start - 1, StringComparison.OrdinalIgnoreCase) + 1);
            }, true);
            // A negative length gives an empty string here, while SQL Server's LEFT raises an
            // invalid length error for it.
            c.CreateFunction("__left", (object s, object n) => Nul(s) || Nul(n) ? null : (object)Left(Str(s), Convert.ToInt32(n)), true);
            c.CreateFunction("__right", (object s, object n) => { if (Nul(s) || Nul(n)) return null; var x = Str(s); int k = Math.Max(0, Math.Min(x.Length, Convert.ToInt32(n))); return (object)x.Substring(x.Length - k); }, true);
            c.CreateFunction("__newid", () => Guid.NewGuid().ToString().ToUpperInvariant(), false);
            c.CreateFunction("__ceiling", (object x) => Nul(x) ? null : x is long ? x : Math.Ceiling(Convert.ToDouble(x, Inv)), true);
            c.CreateFunction("__floor", (object x) => Nul(x) ? null : x is long ? x : Math.Floor(Convert.ToDouble(x, Inv)), true);
            c.CreateFunction("__power", (object x, object y) => Nul(x) || Nul(y) ? null : (object)Math.Pow(Convert.ToDouble(x, Inv), Convert.ToDouble(y, Inv)), true);
            // A negative count gives an empty string here, whereas SQL Server's REPLICATE returns
            // NULL for a negative count.
            c.CreateFunction("__replicate", (object s, object n) => Nul(s) || Nul(n) ? null : string.Concat(Enumerable.Repeat(Str(s), Math.Max(0, Convert.ToInt32(n)))), true);
            // A negative count gives an empty string here, whereas SQL Server's SPACE returns NULL
            // for it.
            c.CreateFunction("__space", (object n) => Nul(n) ? null : new string(' ', Math.Max(0, Convert.ToInt32(n))), true);
            c.CreateFunction("__reverse", (object s) => Nul(s) ? null : new string(Str(s).Reverse().ToArray()), true);
            // Only the one-argument form is registered, always rounding to no decimals in a field
            // of 10, so SQL Server's optional length and decimal arguments are not accepted.
            c.CreateFunction("__str", (object x) => Nul(x) ? null : Convert.ToDouble(x, Inv).ToString("0", Inv).PadLeft(10), true);
            c.CreateFunction("__stuff", (object s, object st, object len, object ins) =>
            {
                if (Nul(s) || Nul(st) || Nul(len)) return null;
                var x = Str(s); int p = Convert.ToInt32(st) - 1, l = Convert.ToInt32(len);
                // A start one past the end is let through, so the insert text is appended; SQL
                // Server's STUFF returns NULL when the start exceeds the string length.
                if (p < 0 || p > x.Length) return null;
                return x.Substring(0, p) + (Nul(ins) ? "" : Str(ins)) + x.Substring(Math.Min(x.Length, p + l));
            }, true);
            c.CreateFunction<object>("__concat", a => string.Concat(a.Select(x => Nul(x) ? "" : Str(x))), true);
            c.CreateFunction("__isnumeric", (object x) => Nul(x) ? 0L : x is long || x is double ? 1L : double.TryParse(Str(x), NumberStyles.Any, Inv, out _) ? 1L : 0L, true);
            c.CreateFunction("__isdate", (object x) => ParseDate(x) != null ? 1L : 0L, true);
            c.CreateFunction("__objname", (object x) => Nul(x) ? null : ObjName(Str(x)), true);
            c.CreateFunction<object>("__convert", a => ConvertTo(Str(a[0]), a[1], a.Length > 2 && !Nul(a[2]) ? Convert.ToInt32(a[2]) : (int?)null), true);
            c.CreateFunction("__dateadd", (object part, object n, object d) =>
            {
                var dt = ParseDate(d); if (dt == null || Nul(n)) return null;
                return (object)FormatDate(DateAdd(Str(part), Convert.ToDouble(n, Inv), dt.Value));
            }, true);
            c.CreateFunction("__datediff", (object part, object a, object b) =>
            {
                var x = ParseDate(a); var y = ParseDate(b); if (x == null || y == null) return null;
                return (object)DateDiff(Str(part), x.Value, y.Value);
            }, true);
            c.CreateFunction("__datepart", (object part, object d) => { var dt = ParseDate(d); return dt == null ? null : (object)DatePart(Str(part), dt.Value); }, true);
            c.CreateFunction("__datename", (object part, object d) =>
            {
                var dt = ParseDate(d); if (dt == null) return null;
                var p = Str(part);
                return p is "weekday" or "dw" ? dt.Value.DayOfWeek.ToString() : p is "month" or "mm" or "m" ? dt.Value.ToString("MMMM", Inv) : (object)DatePart(p, dt.Value).ToString(Inv);
            }, true);
        }

        /// <summary>The object's own name from a one- to three-part name ("[dbo].[a.b]" is "a.b").</summary>
        public static string ObjName(string s)
        {
            var t = TSql.Tokenize(s).LastOrDefault(x => x.Kind == K.Word || x.Kind == K.QName);
            return t == null ? s.Trim() : t.Text;
        }

        static object Minus(object a, object b)
        {
            if (Nul(a) || Nul(b)) return null;
            if (a is string sa && IsStoredDate(sa))
            {
                var da = ParseDate(sa).Value;
                if (b is string sb && IsStoredDate(sb)) return FormatDate(new DateTime(1900, 1, 1) + (da - ParseDate(sb).Value));
                return FormatDate(da.AddDays(-Convert.ToDouble(b is string bs ? double.Parse(bs, Inv) : b, Inv)));
            }
            object x = a is string s1 ? Num(s1) : a, y = b is string s2 ? Num(s2) : b;
            return x is long lx && y is long ly ? lx - ly : (object)(Convert.ToDouble(x, Inv) - Convert.ToDouble(y, Inv));
        }

        static object Num(string s)
        {
            s = s.Trim();
            if (long.TryParse(s, NumberStyles.Integer, Inv, out var l)) return l;
            if (double.TryParse(s, NumberStyles.Float, Inv, out var d)) return d;
            throw new InvalidOperationException("Conversion failed when converting the varchar value '" + s + "' to data type int.");
        }

        static object Plus(object a, object b)
        {
            if (Nul(a) || Nul(b)) return null;
            bool na = a is long || a is double, nb = b is long || b is double;
            if (na && nb) return a is long x && b is long y ? x + y : (object)(Convert.ToDouble(a, Inv) + Convert.ToDouble(b, Inv));
            if (a is byte[] ba && b is byte[] bb) return ba.Concat(bb).ToArray();
            if (na || nb)
            {
                var s = Str(na ? b : a); var n = na ? a : b;
                if (IsStoredDate(s)) return FormatDate(ParseDate(s).Value.AddDays(Convert.ToDouble(n, Inv)));
                if (n is long ln && long.TryParse(s.Trim(), NumberStyles.Integer, Inv, out var ls)) return ln + ls;
                if (double.TryParse(s.Trim(), NumberStyles.Float, Inv, out var ds)) return Convert.ToDouble(n, Inv) + ds;
            }
            return Str(a) + Str(b);
        }

        static string Str(object v) => v is string s ? s : v is double d ? FormatDouble(d) : v is byte[] b ? System.Text.Encoding.UTF8.GetString(b) : Convert.ToString(v, Inv);
        static string Left(string s, int n) => s.Substring(0, Math.Max(0, Math.Min(n, s.Length)));

        public static object ConvertTo(string type, object v, int? style)
        {
            if (Nul(v)) return null;
            type = type.ToLowerInvariant();
            var m = Regex.Match(type, @"^(\w+)(?:\((\w+)(?:,(\d+))?\))?$");
            string bt = m.Success ? m.Groups[1].Value : type;
            int? len = m.Success && m.Groups[2].Success && int.TryParse(m.Groups[2].Value, out var l) ? l : (int?)null;
            switch (bt)
            {
                case "varchar": case "nvarchar": case "char": case "nchar": case "text": case "ntext": case "sysname":
                    {
                        string s;
                        DateTime? dt = style != null && v is string ? ParseDate(v) : null;
                        if (dt != null) s = FormatStyle(dt.Value, style.Value);
                        else if (v is double d) s = style == null ? d.ToString("0.##############", Inv) : FormatDouble(d);
                        else s = Str(v);
                        if (len == null && (bt == "varchar" || bt == "nvarchar" || bt == "char" || bt == "nchar") && !m.Groups[2].Success) len = 30;
                        return len != null ? Left(s, len.Value) : s;
                    }
                case "int": case "bigint": case "smallint": case "tinyint": case "integer":
                    if (v is long) return v;
                    if (v is double dd) return (long)Math.Truncate(dd);
                    {
                        var s = Str(v).Trim();
                        if (long.TryParse(s, NumberStyles.Integer, Inv, out var r)) return r;
                        if (decimal.TryParse(s, NumberStyles.Float, Inv, out var dec) && s.Contains('.')) throw new InvalidOperationException("Conversion failed when converting the varchar value '" + s + "' to data type int.");
                        throw new InvalidOperationException("Conversion failed when converting the varchar value '" + s + "' to data type int.");
                    }
                case "decimal": case "numeric": case "money": case "smallmoney": case "float": case "real":
                    {
                        double d = v is long lv ? lv : v is double dv ? dv : double.Parse(Str(v).Trim(), NumberStyles.Float, Inv);
                        int? scale = bt == "money" || bt == "smallmoney" ? 4 : m.Groups[3].Success ? int.Parse(m.Groups[3].Value) : (bt == "decimal" || bt == "numeric") ? 0 : (int?)null;
                        if (scale != null) d = Math.Round(d, scale.Value, MidpointRounding.AwayFromZero);
                        return d;
                    }
                case "datetime": case "smalldatetime": case "datetime2": case "date":
                    {
                        var dt = (style is 101 or 110 && v is string us && DateTime.TryParseExact(us.Trim(), new[] { "MM/dd/yyyy", "MM-dd-yyyy", "M/d/yyyy", "M-d-yyyy" }, Inv, DateTimeStyles.None, out var usd) ? usd : (DateTime?)null)
                            ?? (style is 103 or 105 && v is string eu && DateTime.TryParseExact(eu.Trim(), new[] { "dd/MM/yyyy", "dd-MM-yyyy", "d/M/yyyy", "d-M-yyyy" }, Inv, DateTimeStyles.None, out var eud) ? eud : (DateTime?)null)
                            ?? ParseDate(v) ?? throw new InvalidOperationException("Conversion failed when converting date and/or time from character string.");
                        // A date conversion still carries a midnight time in the stored text,
                        // unlike SQL Server's date type, which holds no time part.
                        return FormatDate(bt == "date" ? dt.Date : dt);
                    }
                // Any string other than "1" or "true" becomes 0 here, whereas SQL Server raises a
                // conversion error for text such as "abc".
                case "bit": return v is string bs ? (bs == "1" || bs.Equals("true", StringComparison.OrdinalIgnoreCase) ? 1L : 0L) : Convert.ToDouble(v, Inv) != 0 ? 1L : 0L;
                case "uniqueidentifier": return Guid.Parse(Str(v)).ToString().ToUpperInvariant();
                case "varbinary": case "binary": case "image": return v is byte[] ? v : System.Text.Encoding.UTF8.GetBytes(Str(v));
            }
            // Type names not matched above, time or xml for example, return the value unchanged
            // instead of being converted as SQL Server would.
            return v;
        }

        static string FormatStyle(DateTime d, int style)
        {
            switch (style)
            {
                case 20: case 120: return d.ToString("yyyy-MM-dd HH:mm:ss", Inv);
                case 21: case 121: case 25: return d.ToString("yyyy-MM-dd HH:mm:ss.fff", Inv);
                case 23: return d.ToString("yyyy-MM-dd", Inv);
                case 112: return d.ToString("yyyyMMdd", Inv);
                case 111: return d.ToString("yyyy/MM/dd", Inv);
                case 102: return d.ToString("yyyy.MM.dd", Inv);
                case 101: return d.ToString("MM/dd/yyyy", Inv);
                case 103: return d.ToString("dd/MM/yyyy", Inv);
                case 8: case 108: case 24: return d.ToString("HH:mm:ss", Inv);
                case 114: return d.ToString("HH:mm:ss:fff", Inv);
                case 126: case 127: return d.ToString("yyyy-MM-ddTHH:mm:ss.fff", Inv);
                // Every unlisted style falls back to this form, which zero-pads the day and leaves
                // the hour unpadded ("Jan 01 2020 1:05PM"); SQL Server's default style space-pads
                // both, and styles such as 104 or 106 have layouts of their own.
                default: return d.ToString("MMM dd yyyy  h:mmtt", Inv).Replace("  ", " ");
            }
        }

        static DateTime DateAdd(string part, double n, DateTime d)
        {
            int k = (int)Math.Truncate(n);
            switch (part)
            {
                case "year": case "yy": case "yyyy": return d.AddYears(k);
                case "quarter": case "qq": case "q": return d.AddMonths(3 * k);
                case "month": case "mm": case "m": return d.AddMonths(k);
                case "week": case "wk": case "ww": return d.AddDays(7 * k);
                case "hour": case "hh": return d.AddHours(k);
                case "minute": case "mi": case "n": return d.AddMinutes(k);
                case "second": case "ss": case "s": return d.AddSeconds(k);
                case "millisecond": case "ms": return d.AddMilliseconds(k);
                // Any part name not matched, including names SQL Server rejects, adds days here
                // instead of raising an error.
                default: return d.AddDays(k);
            }
        }

        static long DateDiff(string part, DateTime a, DateTime b)
        {
            switch (part)
            {
                case "year": case "yy": case "yyyy": return b.Year - a.Year;
                case "quarter": case "qq": case "q": return (b.Year - a.Year) * 4 + (b.Month - 1) / 3 - (a.Month - 1) / 3;
                case "month": case "mm": case "m": return (b.Year - a.Year) * 12 + b.Month - a.Month;
                case "week": case "wk": case "ww": return (long)((b.Date.AddDays(-(int)b.DayOfWeek) - a.Date.AddDays(-(int)a.DayOfWeek)).TotalDays / 7);
                case "hour": case "hh": return (long)(Trunc(b, TimeSpan.TicksPerHour) - Trunc(a, TimeSpan.TicksPerHour)) / TimeSpan.TicksPerHour;
                case "minute": case "mi": case "n": return (long)(Trunc(b, TimeSpan.TicksPerMinute) - Trunc(a, TimeSpan.TicksPerMinute)) / TimeSpan.TicksPerMinute;
                case "second": case "ss": case "s": return (long)(Trunc(b, TimeSpan.TicksPerSecond) - Trunc(a, TimeSpan.TicksPerSecond)) / TimeSpan.TicksPerSecond;
                case "millisecond": case "ms": return (long)(b - a).TotalMilliseconds;
                // Unmatched part names count day boundaries here rather than being rejected as SQL
                // Server does.
                default: return (long)(b.Date - a.Date).TotalDays;
            }
        }

        static long Trunc(DateTime d, long unit) => d.Ticks - d.Ticks % unit;

        static long DatePart(string part, DateTime d)
        {
            switch (part)
            {
                case "year": case "yy": case "yyyy": return d.Year;
                case "quarter": case "qq": case "q": return (d.Month - 1) / 3 + 1;
                case "month": case "mm": case "m": return d.Month;
                case "dayofyear": case "dy": case "y": return d.DayOfYear;
                case "week": case "wk": case "ww": return CultureInfo.InvariantCulture.Calendar.GetWeekOfYear(d, CalendarWeekRule.FirstDay, DayOfWeek.Sunday);
                // Numbered as if SET DATEFIRST were 7 (Sunday is 1); SQL Server follows the
                // session's DATEFIRST setting instead.
                case "weekday": case "dw": return (int)d.DayOfWeek + 1;
                case "hour": case "hh": return d.Hour;
                case "minute": case "mi": case "n": return d.Minute;
                case "second": case "ss": case "s": return d.Second;
                case "millisecond": case "ms": return d.Millisecond;
                // Unmatched parts, iso_week among them, return the day of the month here instead
                // of being computed or rejected.
                default: return d.Day;
            }
        }
    }
}
