/*
 * Carries the common envelope fields sent with every SandPay API request, with the business
 * payload nested as a JSON string in BizContent. The constructor pre-fills the fixed app id, the
 * timestamp, the version and a fresh nonce. The caller supplies Method, SubAppId, Charset,
 * SignType, BizContent and Sign.
 */
using System;
using System.Web.UI;
using System.Runtime.Serialization;
using log4net;
using tordenia.Util;

namespace tordenia.UmsService.SandPay
{
    /// <summary>
    /// 请求杉德Api的公共参数实体
    /// </summary>
    [Serializable]
    [DataContract]
    public class SandPayRequest
    {
        #region 请求参数

        /// <summary>
        /// 标识编号（请求方标识（暂时填写一个固定值,实际没有用）	111
        /// </summary>
        [DataMember(Name = "app_id")]
        public string AppId
        {
            get;
            set;
        }

        /// <summary>
        /// 结算子商户号（和主商户号、商户订单号组合可以用来查询订单）
        /// </summary>
        [DataMember(Name = "sub_app_id")]
        public string SubAppId
        {
            get;
            set;
        }

        /// <summary>
        /// 接口调用指令。	"00100001.unifiedOrder"
        /// </summary>
        [DataMember(Name = "method")]
        public string Method
        {
            get;
            set;
        }

        /// <summary>
        /// 请求使用的编码字符，默认GBK	GBK
        /// </summary>
        [DataMember(Name = "charset")]
        public string Charset
        {
            get;
            set;
        }

        /// <summary>
        /// 签名方式常量：MD5 、RSA2（建议）
        /// </summary>
        [DataMember(Name = "sign_type")]
        public string SignType
        {
            get;
            set;
        }

        /// <summary>
        /// 请求参数的签名串
        /// </summary>
        [DataMember(Name = "sign")]
        public string Sign
        {
            get; set;
        }

        /// <summary>
        /// 发送请求的时间，格式"yyyy-MM-dd HH:mm:ss"	2016-08-06 13:23:05
        /// </summary>
        [DataMember(Name = "timestamp")]
        public string TimeStamp
        {
            get;
            set;
        }

        /// <summary>
        /// 请求随机数 40
        /// </summary>
        [DataMember(Name = "nonce")]
        public string Nonce
        {
            get;
            set;
        }

        /// <summary>
        /// 接口版本号	V1.0
        /// </summary>
        [DataMember(Name = "version")]
        public string Version
        {
            get;
            set;
        }

        /// <summary>
        /// 参数格式。("json")	JSON
        /// </summary>
        [DataMember(Name = "format")]
        public string Format
        {
            get;
            set;
        }

        /// <summary>
        /// 业务报文（JSON）
        /// </summary>
        [DataMember(Name = "biz_content")]
        public string BizContent
        {
            // Holds a payload that is already serialized to JSON, so it appears as one string
            // value inside the envelope rather than as a nested object.
            get; set;
        }
        #endregion

        public SandPayRequest()
        {
            // Every instance gets the same value, and nothing in this class varies it.
            AppId = "111";
            // Uses local time at construction, not at sending, so an instance built early and
            // reused carries an old timestamp.
            TimeStamp = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            Version = "1.0";
            // Guid.ToString returns 36 characters in the default hyphenated format, so each
            // instance gets a distinct nonce.
            Nonce = Convert.ToString(Guid.NewGuid());         
        }
    }
}
