using tordenia.Util;
using tordenia.UmsService.PosC2B;

namespace tordenia.UmsService.Ums
{
    /// <summary>
    /// 银联主扫回调页面
    /// </summary>
    public abstract class MopC2BCallbackPage : PosC2BCallbackPage
    {
    }
}
