/*
 * Online payment response that adds one string, RequestHtml, which carries the same name under
 * both data-contract and XML serialization. The error code and message come from the base type,
 * whose constructor the two-argument form calls.
 */
using System.Runtime.Serialization;

namespace tordenia.UmsService.Ums
{
    /// <summary>
    /// UMS网上电子支付交易应答参数
    /// </summary>
    [DataContract]
    public class UmsOnlinePayResponse : UmsOnlinePayResponseBase
    {
        #region 属性定义

        /// <summary>
        /// 返回给客户端的交易请求html，自动提交
        /// </summary>
        [DataMember(Name = "RequestHtml")]
        [System.Xml.Serialization.XmlElement("RequestHtml")]
        public string RequestHtml
        {
            get;
            set;
        }
        
        #endregion 属性定义

        #region 构造函数

        /// <summary>
        /// 默认构造函数
        /// </summary>
        public UmsOnlinePayResponse()
        {
        }

        /// <summary>
        /// 带参数构造函数
        /// </summary>
        public UmsOnlinePayResponse(string errCode, string errMsg)
            : base(errCode, errMsg)
        {
        }
        #endregion 构造函数
    }
}
