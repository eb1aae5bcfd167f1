// Written for the build: the namespace ALROREN.Service.Handlers.Results, which the Baidu gateway (BaiduServiceController)
// imports and uses nothing of.
namespace ALROREN.Service.Handlers.Results
{
    internal static class NamespaceHolder
    {
    }
}
