using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace tordenia.UmsService.Ccb
{
    /// <summary>
    /// 查询协议签约返回数据
    /// </summary>
    [DataContract]
    public class CcbNoPswPreQueryResponse : CcbNoPswResponse
    {
        /// <summary>
        /// 协议号
        /// </summary>
        [DataMember(Name = "AUTHNO")]
        public string AuthNo { get; set; }

        /// <summary>
        /// 协议状态
        /// </summary>
        [DataMember(Name = "AUTHSTATUS")]
        public string AuthStatus { get; set; }
    }
}
