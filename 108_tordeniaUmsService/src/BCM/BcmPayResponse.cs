/*
 * Models the signed envelope of a BCM transaction-notification response. The business body travels
 * as a nested BcmMpngPayResponse object under rsp_biz_content, and the signature travels beside it
 * as a separate sign string.
 */
using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using System.Security.Cryptography;
using System.Web;
using Newtonsoft.Json;
using log4net;


using tordenia.Util;

namespace tordenia.UmsService.BCM
{
    /// <summary>
    /// 交易通知响应
    /// </summary>
    [Serializable]
    [DataContract]
    public class BcmPayResponse
    {
        private BcmMpngPayResponse rspBizContent;

        private string sign;

        /// <summary>
        /// 业务明文
        /// </summary>
        [DataMember(Name = "rsp_biz_content")]
        public BcmMpngPayResponse RspBizContent
        {
            get { return rspBizContent; }
            set { rspBizContent = value; }
        }

        /// <summary>
        /// 签名内容
        /// </summary>
        [DataMember(Name = "sign")]
        public string Sign
        {
            get { return sign; }
            set { sign = value; }
        }

        /// <summary>
        /// Leaves both members null. If the body is not assigned before serializing,
        /// rsp_biz_content is written as null.
        /// </summary>
        public BcmPayResponse() { }
    }
}
