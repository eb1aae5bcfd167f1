/*
 * Data contract for an AllinPay payment query request, serialized under lowercase keys such as
 * "orgid", "reqsn" and "trxid". Every member is a string with a plain get and set. Only version
 * and signtype start with values, taken from AllinPayTradeUtil.AllpayVersion and the literal
 * "RSA"; the rest stay null until a caller sets them. Sign is stored as given, and nothing here
 * computes or checks it.
 */
using System;
using System.Runtime.Serialization; 

namespace tordenia.UmsService.AllinPay
{
    /// <summary>
    /// 支付查询请求对象
    /// </summary>
    [DataContract]
    [Serializable]
    public  class AllinPayQueryRequest
    {
        
         
        /// <summary>
        /// 机构号
        /// </summary>
        private string orgid;
        [DataMember(Name = "orgid")]
        public string Orgid
        {
            get { return orgid; }
            set { orgid = value; }
        }


        /// <summary>
        /// 商户号
        /// </summary>
        private string cusid;
        [DataMember(Name = "cusid")]
        public string Cusid
        {
            get { return cusid; }
            set { cusid = value; }
        }


        /// <summary>
        /// 应用ID
        /// </summary>
        private string appid;
        [DataMember(Name = "appid")]
        public string Appid
        {
            get { return appid; }
            set { appid = value; }
        }

        /// <summary>
        /// 版本号
        /// </summary>
        private string version = AllinPayTradeUtil.AllpayVersion;
        /// <summary>
        /// Holds AllinPayTradeUtil.AllpayVersion from construction, so callers set it only when
        /// they need to send a different value.
        /// </summary>
        [DataMember(Name = "version")]
        public string Version
        {
            get { return version; }
            set { version = value; }
        }

        /// <summary>
        /// 交易请求流水号
        /// </summary>
        private string reqsn;
        [DataMember(Name = "reqsn")]
        public string Reqsn
        {
            get { return reqsn; }
            set { reqsn = value; }
        }
 
        /// <summary>
        /// 交易单号
        /// </summary>
        private string trxid;
        [DataMember(Name = "trxid")]
        public string Trxid
        {
            get { return trxid; }
            set { trxid = value; }
        }

        /// <summary>
        /// 签名方式
        /// </summary>
        private string signtype = "RSA";
        /// <summary>
        /// Starts as "RSA" and is sent with that value unless a caller overwrites it.
        /// </summary>
        [DataMember(Name = "signtype")]
        public string Signtype
        {
            get { return signtype; }
            set { signtype = value; }
        }

        /// <summary>
        /// 签名数据
        /// </summary>
        private string sign;
        [DataMember(Name = "sign")]
        public string Sign
        {
            get { return sign; }
            set { sign = value; }
        }

    }
}
