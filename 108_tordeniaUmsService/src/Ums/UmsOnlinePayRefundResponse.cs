/*
 * Online-payment refund reply that adds the server's signature, under the key SignMsg, to the
 * members of its base response type.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace tordenia.UmsService.Ums
{
    [Serializable, DataContract]
    public class UmsOnlinePayRefundResponse : UmsOnlinePayResponseBase
    {
        /// <summary>
        /// The field is named _sign, but the wire key is SignMsg.
        /// </summary>
        private string _sign;

        /// <summary>
        /// 服务器签名字符串
        /// </summary>
        [XmlElement("SignMsg"), DataMember(Name = "SignMsg")]
        public string SignMsg { get { return _sign; } set { _sign = value; } }

        public UmsOnlinePayRefundResponse()
        {

        }
    }
}
