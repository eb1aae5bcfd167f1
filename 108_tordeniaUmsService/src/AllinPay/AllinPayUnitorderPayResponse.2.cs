/*
 * Holds the reply to the payment platform's order-creation callback as plain string fields. Each
 * property maps to a lower-case data-contract member of the same name, so a JSON body reads into
 * it, or is written from it, field by field. Every value stays text, including the status, the
 * finish time and the signature. No member checks, converts, signs or verifies anything, so
 * callers must read Trxstatus and check Sign themselves.
 */
using System;
using System.ServiceModel;
using System.Web;
using System.Security.Cryptography;
using System.Runtime.Serialization;
using tordenia.Util;

namespace tordenia.UmsService.AllinPay
{
    /// <summary>
    /// 通联建单回调接口响应体
    /// </summary>
    [Serializable]
    [DataContract]
    public class AllinPayUnitorderPayResponse
    {
        private string retcode;     // 返回码
        private string retmsg;      // 返回信息
        private string cusid;       // 商户号
        private string appid;       // 应用ID
        private string trxid;       // 通联支付平台交易单号
        private string chnltrxid;   // 通联订单号
        private string reqsn;       // 通联支平台交易流水(随机字符串)
        private string randomstr;   // 随机字符串
        private string trxstatus;   // 交易结果：0000 成功 其他都认为交易失败
        private string fintime;     // 交易结束时间
        /// <summary>
        /// Backing field for Errmsg, which is read and written under the member name errmsg.
        /// </summary>
        private string errmsg;
        private string payinfo;     // 平台支付信息
        /// <summary>
        /// Signature text for the sign member; it is stored exactly as received or as set.
        /// </summary>
        private string sign;

        /// <summary>
        /// Leaves every field null, so any member absent from the incoming data stays null after it
        /// is read.
        /// </summary>
        public AllinPayUnitorderPayResponse() { }
        /// <summary>
        /// Builds a bare reply with only a code and a message. For example, ("FAIL", "bad request")
        /// sets Retcode and Retmsg and leaves the other eleven members null.
        /// </summary>
        public AllinPayUnitorderPayResponse(string respCode, string respMsg)
        {
            this.Retcode = respCode;
            this.Retmsg = respMsg;
        }

        /// <summary>
        /// 返回码
        /// </summary>
        [DataMember(Name = "retcode")]
        public string Retcode { get => retcode; set => retcode = value; }
        /// <summary>
        /// 返回信息
        /// </summary>
        [DataMember(Name = "retmsg")]
        public string Retmsg { get => retmsg; set => retmsg = value; }
        /// <summary>
        /// 商户号
        /// </summary>
        [DataMember(Name = "cusid")]
        public string Cusid { get => cusid; set => cusid = value; }
        /// <summary>
        /// 应用ID
        /// </summary>
        [DataMember(Name = "appid")]
        public string Appid { get => appid; set => appid = value; }
        /// <summary>
        /// 通联支付平台交易单号
        /// </summary>
        [DataMember(Name = "trxid")]
        public string Trxid { get => trxid; set => trxid = value; }
        /// <summary>
        /// 通联订单号
        /// </summary>
        [DataMember(Name = "chnltrxid")]
        public string Chnltrxid { get => chnltrxid; set => chnltrxid = value; }
        /// <summary>
        /// 通联支平台交易流水(随机字符串)
        /// </summary>
        [DataMember(Name = "reqsn")]
        public string Reqsn { get => reqsn; set => reqsn = value; }
        /// <summary>
        /// 随机字符串
        /// </summary>
        [DataMember(Name = "randomstr")]
        public string Randomstr { get => randomstr; set => randomstr = value; }
        /// <summary>
        /// 交易结果：0000 成功 其他都认为交易失败
        /// </summary>
        [DataMember(Name = "trxstatus")]
        public string Trxstatus { get => trxstatus; set => trxstatus = value; }
        /// <summary>
        /// 交易结束时间
        /// </summary>
        [DataMember(Name = "fintime")]
        public string Fintime { get => fintime; set => fintime = value; }
        /// <summary>
        /// Error text carried beside retcode and retmsg under the name errmsg.
        /// </summary>
        [DataMember(Name = "errmsg")]
        public string Errmsg { get => errmsg; set => errmsg = value; }
        /// <summary>
        /// 平台支付信息
        /// </summary>
        [DataMember(Name = "payinfo")]
        public string Payinfo { get => payinfo; set => payinfo = value; }
        // 签名字符串
        [DataMember(Name = "sign")]
        public string Sign { get => sign; set => sign = value; }
    }
}
