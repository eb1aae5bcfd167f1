// Replacement for IKVM's ikvm.extensions (not served): the Java-style object methods its callers use.
namespace ikvm.extensions
{
    public static class ExtensionMethods
    {
        public static string toString(this object obj)
        {
            return obj.ToString();
        }
    }
}
