// Written for the build: the namespace tordenia.AlipayServices.WebPay, which the park client's Baidu gateway (057
// BaiduServiceController) imports and uses nothing of.
namespace tordenia.AlipayServices.WebPay
{
    internal static class NamespaceHolder
    {
    }
}
