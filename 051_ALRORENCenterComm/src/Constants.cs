// Written for the build: the namespace ALROREN.Center.Comm.Constants, which the client's Baidu gateway (057
// BaiduServiceController) imports and uses nothing of.
namespace ALROREN.Center.Comm.Constants
{
    internal static class NamespaceHolder
    {
    }
}
