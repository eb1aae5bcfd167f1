// Replacement for IKVM's java.lang (IKVM not served): the members the converted Java code calls, on .NET strings and text.
using SysText = global::System.Text;

namespace java.lang
{
    public class Object
    {
        public static bool instancehelper_equals(object self, object other) { return global::System.Object.Equals(self, other); }
        public static string instancehelper_toString(object self) { return self.ToString(); }
    }

    public static class String
    {
        internal static SysText.Encoding Charset(string name) { return SysText.Encoding.GetEncoding(name); }

        // Java's default charset is the platform's, as IKVM takes it
        public static byte[] instancehelper_getBytes(string s) { return SysText.Encoding.Default.GetBytes(s); }
        public static byte[] instancehelper_getBytes(string s, string charset) { return Charset(charset).GetBytes(s); }
        public static string newhelper(byte[] bytes) { return SysText.Encoding.Default.GetString(bytes); }
        public static string newhelper(byte[] bytes, string charset) { return Charset(charset).GetString(bytes); }
        public static int instancehelper_length(string s) { return s.Length; }
        public static bool instancehelper_equals(string s, object other) { return s.Equals(other); }
        public static int instancehelper_compareTo(string s, string other) { return global::System.String.CompareOrdinal(s, other); }
        public static string instancehelper_substring(string s, int begin, int end) { return s.Substring(begin, end - begin); }
        public static string instancehelper_trim(string s) { return s.Trim(); }
        /// <summary>
        /// Java's toUpperCase follows the default locale and turns "ß" into "SS"; the invariant
        /// .NET mapping used here leaves "ß" as it is.
        /// </summary>
        public static string instancehelper_toUpperCase(string s) { return s.ToUpperInvariant(); }
        /// <summary>
        /// Both strings go to the .NET regex engine, which copies a backslash in the replacement as
        /// it is; Java uses a backslash there to escape "$" or "\".
        /// </summary>
        public static string instancehelper_replaceAll(string s, string regex, string replacement)
        {
            return global::System.Text.RegularExpressions.Regex.Replace(s, regex, replacement);
        }
        public static string valueOf(object o) { return o == null ? "null" : StringBuilder.Text(o); }
    }

    public sealed class StringBuilder
    {
        private readonly SysText.StringBuilder sb;
        public StringBuilder() { sb = new SysText.StringBuilder(); }
        public StringBuilder(string s) { sb = new SysText.StringBuilder(s); }

        internal static string Text(object o)
        {
            if (o == null) return "null";
            if (o is bool b) return b ? "true" : "false";
            // The "R" format writes 1.0 as "1" and 1e20 as "1E+20", where Java writes "1.0" and
            // "1.0E20".
            if (o is double d) return d.ToString("R", global::System.Globalization.CultureInfo.InvariantCulture);
            return o.ToString();
        }

        public StringBuilder append(string s) { sb.Append(s ?? "null"); return this; }
        public StringBuilder append(char c) { sb.Append(c); return this; }
        public StringBuilder append(int i) { sb.Append(i); return this; }
        public StringBuilder append(long l) { sb.Append(l); return this; }
        public StringBuilder append(bool b) { sb.Append(Text(b)); return this; }
        public StringBuilder append(object o) { sb.Append(Text(o)); return this; }
        public string toString() { return sb.ToString(); }
        public override string ToString() { return sb.ToString(); }
    }

    public sealed class StringBuffer
    {
        private readonly SysText.StringBuilder sb = new SysText.StringBuilder();
        public StringBuffer append(string s) { lock (sb) sb.Append(s ?? "null"); return this; }
        public string toString() { lock (sb) return sb.ToString(); }
        public override string ToString() { return toString(); }
    }

    public static class System
    {
        public static readonly global::java.io.PrintStream @out = new global::java.io.PrintStream(global::System.Console.Out);

        public static long currentTimeMillis()
        {
            return (long)(global::System.DateTime.UtcNow - new global::System.DateTime(1970, 1, 1, 0, 0, 0, global::System.DateTimeKind.Utc)).TotalMilliseconds;
        }
    }

    public static class Integer
    {
        public static string toHexString(int i) { return i.ToString("x"); }
        public static string toString(int i) { return i.ToString(global::System.Globalization.CultureInfo.InvariantCulture); }
        /// <summary>
        /// Convert.ToInt32 takes only radix 2, 8, 10 or 16, and it reads "ffffffff" in radix 16 as
        /// -1; Java takes radix 2 to 36 and rejects that value.
        /// </summary>
        public static int parseInt(string s, int radix) { return global::System.Convert.ToInt32(s, radix); }
    }

    public sealed class Byte
    {
        private readonly sbyte value;
        private Byte(sbyte value) { this.value = value; }
        public sbyte byteValue() { return value; }

        // decimal or 0x hex (the form the callers give), in the range of a signed byte
        public static Byte decode(string s)
        {
            bool hex = s.StartsWith("0x") || s.StartsWith("0X");
            string t = hex ? s.Substring(2) : s;
            if (t.Length == 0 || t.StartsWith("-") || t.StartsWith("+"))
                throw new global::System.FormatException("For input string: \"" + s + "\"");
            int v = global::System.Convert.ToInt32(t, hex ? 16 : 10);
            if (v > sbyte.MaxValue)
                throw new global::System.FormatException("Value out of range. Value:\"" + s + "\" Radix:" + (hex ? 16 : 10));
            return new Byte((sbyte)v);
        }
    }

    public static class Math
    {
        private static readonly global::System.Random rnd = new global::System.Random();
        public static double random() { lock (rnd) return rnd.NextDouble(); }
    }

    public class Exception : global::System.Exception
    {
        public Exception() { }
        public Exception(string message) : base(message) { }
        public Exception(string message, global::System.Exception cause) : base(message, cause) { }
        /// <summary>
        /// Java prints this exception's own trace followed by its causes; this prints only the
        /// cause when there is one.
        /// </summary>
        public void printStackTrace() { global::System.Console.Error.WriteLine(InnerException ?? this); }
    }

    [global::System.AttributeUsage(global::System.AttributeTargets.All)]
    public sealed class DeprecatedAttribute : global::System.Attribute
    {
        public DeprecatedAttribute(object[] definition) { }
    }
}

namespace java.lang.reflect
{
    public interface Type { }
}

namespace java.io
{
    public class PrintStream
    {
        private readonly global::System.IO.TextWriter writer;
        public PrintStream(global::System.IO.TextWriter writer) { this.writer = writer; }
        public void println(string s) { writer.WriteLine(s); }
        public void println(long l) { writer.WriteLine(l); }
    }

    public class UnsupportedEncodingException : global::java.lang.Exception
    {
        public UnsupportedEncodingException(string message) : base(message) { }
    }

    public class ByteArrayOutputStream
    {
        private readonly global::System.IO.MemoryStream buf = new global::System.IO.MemoryStream();
        public void write(byte[] b) { buf.Write(b, 0, b.Length); }
        public byte[] toByteArray() { return buf.ToArray(); }
        // closing a ByteArrayOutputStream has no effect in Java; the bytes stay readable
        public void close() { }
    }
}

namespace sun.misc
{
    public class BASE64Encoder
    {
        // 57 bytes (76 characters) a line, each line ended
        public string encodeBuffer(byte[] data)
        {
            var sb = new SysText.StringBuilder();
            for (int i = 0; i < data.Length; i += 57)
            {
                sb.Append(global::System.Convert.ToBase64String(data, i, global::System.Math.Min(57, data.Length - i)));
                sb.Append(global::System.Environment.NewLine);
            }
            return sb.ToString();
        }
    }

    public class BASE64Decoder
    {
        public byte[] decodeBuffer(string s) { return global::System.Convert.FromBase64String(s); }
    }
}
