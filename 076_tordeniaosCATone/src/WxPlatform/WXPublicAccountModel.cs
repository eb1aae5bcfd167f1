using tordenia.os.Util;
using System.Runtime.Serialization;

namespace tordenia.os.CATone.WxPlatform
{
    /// <summary>
    /// 微信公众账号
    /// </summary>
    [DataContract]
    public partial class WXPublicAccountModel : ResultData
    {
    }
}
