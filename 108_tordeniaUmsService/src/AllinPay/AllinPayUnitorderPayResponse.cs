/*
 * Holds the fields of an AllinPay unified-order payment response as plain strings, with one
 * private field behind each public property. Each property has a DataMember whose name is the
 * lowercase wire key, so a data-contract serializer maps the response payload straight onto it. No
 * value is parsed, validated or checked against the signature here, so whatever the payload holds
 * is kept as is. The two-argument constructor fills only the return code and message.
 */
using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.Security.Cryptography;
using System.Web;
using Newtonsoft.Json;
using log4net;

using tordenia.Util;

namespace tordenia.UmsService.AllinPay {
    /// <summary>
    /// DataContractSerializer uses only the DataMember properties below and ignores the private
    /// fields. [Serializable] matters only to serializers that copy fields directly.
    /// </summary>
    [Serializable]
    [DataContract]
    public class AllinPayUnitorderPayResponse
    {
        private string retcode;

        private string retmsg;

        private string cusid;

        private string appid;

        private string trxid;

        private string chnltrxid;

        private string reqsn;

        private string randomstr;

        private string trxstatus;

        private string fintime;

        private string errmsg;

        private string payinfo;

        private string sign;

        /// <summary>
        /// Return code of the call. It has no summary, but like every other member it maps to its
        /// own lowercase key and stays null when the payload lacks it.
        /// </summary>
        [DataMember(Name = "retcode")]
        public string Retcode
        {
            get { return retcode; }
            set { retcode = value; }
        }

        /// <summary>
        /// 返回信息
        /// </summary>
        [DataMember(Name = "retmsg")]
        public string Retmsg
        {
            get { return retmsg; }
            set { retmsg = value; }
        }

        /// <summary>
        /// 商户号
        /// </summary>
        [DataMember(Name = "cusid")]
        public string Cusid
        {
            get { return cusid; }
            set { cusid = value; }
        }

        /// <summary>
        /// 应用ID
        /// </summary>
        [DataMember(Name = "appid")]
        public string Appid
        {
            get { return appid; }
            set { appid = value; }
        }

        /// <summary>
        /// 通联系统单号
        /// </summary>
        [DataMember(Name = "trxid")]
        public string Trxid
        {
            get { return trxid; }
            set { trxid = value; }
        }

        /// <summary>
        /// 渠道返回单号
        /// </summary>
        [DataMember(Name = "chnltrxid")]
        public string Chnltrxid
        {
            get { return chnltrxid; }
            set { chnltrxid = value; }
        }

        /// <summary>
        /// 商户订单号
        /// </summary>
        [DataMember(Name = "reqsn")]
        public string Reqsn
        {
            get { return reqsn; }
            set { reqsn = value; }
        }

        /// <summary>
        /// 随机字符串
        /// </summary>
        [DataMember(Name = "randomstr")]
        public string Randomstr
        {
            get { return randomstr; }
            set { randomstr = value; }
        }

        /// <summary>
        /// 交易状态
        /// 交易状态，SUCCESS（成功) ;
        /// FAIL（失败);CLOSED（关闭）;PAYING(支付中);WAIT（待支付）;REFUND（已退款）
        /// </summary>
        [DataMember(Name = "trxstatus")]
        public string Trxstatus
        {
            // Kept as the raw status string and never normalised, so comparisons against SUCCESS,
            // FAIL and the other values must match the case exactly as sent.
            get { return trxstatus; }
            set { trxstatus = value; }
        }

        /// <summary>
        /// 支付完成时间 (RFC3339时间格式)
        /// </summary>
        [DataMember(Name = "fintime")]
        public string Fintime
        {
            // Stored unparsed. Turning it into a DateTime is left to the caller, and a null or
            // empty value passes through unchanged.
            get { return fintime; }
            set { fintime = value; }
        }

        /// <summary>
        /// 当查询交易是失败的时说明失败原因
        /// </summary>
        [DataMember(Name = "errmsg")]
        public string Errmsg
        {
            get { return errmsg; }
            set { errmsg = value; }
        }

        /// <summary>
        /// 交易时返回的 payname
        /// </summary>
        [DataMember(Name = "payinfo")]
        public string Payinfo
        {
            get { return payinfo; }
            set { payinfo = value; }
        }

        /// <summary>
        /// 响应消息签名
        /// </summary>
        [DataMember(Name = "sign")]
        public string Sign
        {
            get { return sign; }
            set { sign = value; }
        }

        /// <summary>
        /// Leaves every field null; a deserializer then fills only the keys present in the payload.
        /// </summary>
        public AllinPayUnitorderPayResponse() { }

        /// <summary>
        /// Builds a response with only Retcode and Retmsg set. The other eleven fields, Sign
        /// included, stay null, and no signature is computed.
        /// </summary>
        public AllinPayUnitorderPayResponse(string respCode, string respMsg)
        {
            this.Retcode = respCode;
            this.Retmsg = respMsg;
        }
    }
}
