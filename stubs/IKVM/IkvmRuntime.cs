// Replacement for IKVM's runtime helpers and metadata attributes (IKVM not served): the members the converted Java code calls.
namespace IKVM.Attributes
{
    [global::System.AttributeUsage(global::System.AttributeTargets.All)]
    public sealed class LineNumberTableAttribute : global::System.Attribute
    {
        public LineNumberTableAttribute(byte[] table) { }
        public LineNumberTableAttribute(ushort line) { }
    }

    [global::System.AttributeUsage(global::System.AttributeTargets.All)]
    public sealed class ThrowsAttribute : global::System.Attribute
    {
        public ThrowsAttribute(string[] classes) { }
    }

    [global::System.AttributeUsage(global::System.AttributeTargets.All)]
    public sealed class SignatureAttribute : global::System.Attribute
    {
        public SignatureAttribute(string signature) { }
    }
}

namespace IKVM.Runtime
{
    public static class ByteCodeHelper
    {
        public enum MapFlags { None = 0 }

        // System.arraycopy for primitive arrays
        public static void arraycopy_primitive_1(global::System.Array src, int srcPos, global::System.Array dest, int destPos, int length)
        {
            global::System.Array.Copy(src, srcPos, dest, destPos, length);
        }

        // a .NET exception seen as the Java exception type the catch block names
        public static T MapException<T>(global::System.Exception x, MapFlags mode) where T : global::System.Exception
        {
            if (x is T t) return t;
            if (typeof(T).IsAssignableFrom(typeof(global::java.lang.Exception)))
                return (T)(global::System.Exception)new global::java.lang.Exception(x.Message, x);
            return null;
        }
    }
}
