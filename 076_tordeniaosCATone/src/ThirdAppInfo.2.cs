using tordenia.os.CATone.Token;
using tordenia.os.Util;

namespace tordenia.os.CATone
{
    /// <summary>
    /// 第三方应用信息
    /// </summary>
    public partial class ThirdAppInfo : AppUserInfo
    {
    }
}
