/*
 * Request envelope for departure billing: the inherited ZenrerioRequest fields plus a data member
 * whose type adds nothing to ZenrerioCarInfoBase.
 */
using System.Runtime.Serialization;

namespace tordenia.os.Custom.Zenrerio
{
    /// <summary>
    /// 出场计费接口请求
    /// </summary>
    [DataContract]
    public class ZenrerioGetDeparturePayInfoRequest : ZenrerioRequest
    {
        [DataMember]
        public ZenrerioGetDeparturePayInfo data { get; set; }
    }

    /// <summary>
    /// 出场计费信息
    /// </summary>
    [DataContract]
    public class ZenrerioGetDeparturePayInfo : ZenrerioCarInfoBase
    {

    }
}
