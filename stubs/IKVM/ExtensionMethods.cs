// Replacement for IKVM's ikvm.extensions (not served): the Java-style object, string and exception methods its callers use.
namespace ikvm.extensions
{
    public static class ExtensionMethods
    {
        public static string toString(this object obj)
        {
            return obj.ToString();
        }

        public static byte[] getBytes(this string s)
        {
            return global::java.lang.String.instancehelper_getBytes(s);
        }

        // an unknown charset name is Java's UnsupportedEncodingException
        public static byte[] getBytes(this string s, string charset)
        {
            try { return global::java.lang.String.instancehelper_getBytes(s, charset); }
            catch (global::System.ArgumentException) { throw new global::java.io.UnsupportedEncodingException(charset); }
        }

        public static int length(this string s)
        {
            return s.Length;
        }

        public static bool contains(this string s, string part)
        {
            return s.Contains(part);
        }

        public static void printStackTrace(this global::System.Exception e)
        {
            global::System.Console.Error.WriteLine(e);
        }
    }
}
