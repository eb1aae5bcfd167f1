using System;
using tordenia.os.Util;

using System.Runtime.Serialization;//引用序列化命名空间支持类序列化

namespace tordenia.os.CATone.WxPlatform
{
    public partial class WXComponentAccessTokenModel : ResultData
    {
    }
}
