using System;
using tordenia.os.Util;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace tordenia.os.CATone.WxPlatform
{
    /// <summary>
    /// 预授权码实体
    /// </summary>
    [Serializable]
    [DataContract]
    public partial class WXComponentPreAuthCodeModel : ResultData
    {
    }
}
