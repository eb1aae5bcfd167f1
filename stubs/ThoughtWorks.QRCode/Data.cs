// Replacement for ThoughtWorks.QRCode (library not served): its Codec.Data namespace, which the callers import and use nothing of.
namespace ThoughtWorks.QRCode.Codec.Data
{
    internal static class NamespaceHolder
    {
    }
}
