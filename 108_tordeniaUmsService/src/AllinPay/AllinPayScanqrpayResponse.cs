/*
 * Data contracts for an AllinPay scan-QR payment reply, plus a helper that turns its status code
 * into the system's code. The response class maps each lowercase key, such as "retcode",
 * "trxstatus" or "trxamt", onto a string property. Amounts, fee and times therefore arrive as
 * text, and any number parsing is left to callers. AllinPayResCode.ToSystemCode reads a single
 * code string and returns ResCode.SUCCESS only for "SUCCESS".
 */
using System;
using System.Runtime.Serialization;

namespace tordenia.UmsService.AllinPay
{
    /// <summary>
    /// 系统返回信息
    /// </summary>
    [DataContract]
    [Serializable]
    public class AllinPayScanqrpayResponse
    {
        /// <summary>
        /// 返回状态码
        /// </summary>
        private string retcode;
        [DataMember(Name = "retcode")]
        public string Retcode
        {
            get { return retcode; }
            set { retcode = value; }
        }

        /// <summary>
        /// 返回状态信息
        /// </summary>
        private string retmsg;
        [DataMember(Name = "retmsg")]
        public string Retmsg
        {
            get { return retmsg; }
            set { retmsg = value; }
        }

        /// <summary>
        /// Leaves every field null; callers fill the properties after construction.
        /// </summary>
        public AllinPayScanqrpayResponse()
        {
        }

        /// <summary>
        /// Sets only Retcode and Retmsg, and every trade field stays null, so a response built this
        /// way carries a status and message and nothing else.
        /// </summary>
        public AllinPayScanqrpayResponse(string respCode, string respMsg)
        {
            Retcode = respCode;
            Retmsg = respMsg;
        }

        private string cusid;
        [DataMember(Name = "cusid")]
        public string Cusid
        {
            get { return cusid; }
            set { cusid = value; }
        }

        private string appid;
        [DataMember(Name = "appid")]
        public string Appid
        {
            get { return appid; }
            set { appid = value; }
        }

        private string trxid;
        [DataMember(Name = "trxid")]
        public string Trxid
        {
            get { return trxid; }
            set { trxid = value; }
        }

        /// <summary>
        /// 通道返回交易流水号
        /// </summary>
        private string chnltrxid;
        [DataMember(Name = "chnltrxid")]
        public string Chnltrxid
        {
            get { return chnltrxid; }
            set { chnltrxid = value; }
        }

        /// <summary>
        /// 商户下单交易请求流水号
        /// </summary>
        private string reqsn;
        [DataMember(Name = "reqsn")]
        public string Reqsn
        {
            get { return reqsn; }
            set { reqsn = value; }
        }

        /// <summary>
        /// 交易状态
        /// </summary>
        private string trxstatus;
        /// <summary>
        /// Kept as the raw string from the reply; nothing in this class interprets its value.
        /// </summary>
        [DataMember(Name = "trxstatus")]
        public string Trxstatus
        {
            get { return trxstatus; }
            set { trxstatus = value; }
        }

        /// <summary>
        /// 支付成功的时候返回，买家支付宝账户号
        /// </summary>
        private string acct;
        [DataMember(Name = "acct")]
        public string Acct
        {
            get { return acct; }
            set { acct = value; }
        }

        private string trxcode;
        [DataMember(Name = "trxcode")]
        public string Trxcode
        {
            get { return trxcode; }
            set { trxcode = value; }
        }

        private string fintime;
        [DataMember(Name = "fintime")]
        public string Fintime
        {
            get { return fintime; }
            set { fintime = value; }
        }

        private string errmsg;
        [DataMember(Name = "errmsg")]
        public string Errmsg
        {
            get { return errmsg; }
            set { errmsg = value; }
        }

        private string randomstr;
        [DataMember(Name = "randomstr")]
        public string Randomstr
        {
            get { return randomstr; }
            set { randomstr = value; }
        }
        /// <summary>
        /// 实际交易金额
        /// </summary>
        private string initamt;
        /// <summary>
        /// Like trxamt and fee, this amount stays a string, so a value such as "100" must be parsed
        /// before any arithmetic.
        /// </summary>
        [DataMember(Name = "initamt")]
        public string Initamt
        {
            get { return initamt; }
            set { initamt = value; }
        }

        private string trxamt;
        [DataMember(Name = "trxamt")]
        public string Trxamt
        {
            get { return trxamt; }
            set { trxamt = value; }
        }

        /// <summary>
        /// 手续费，单位分
        /// </summary>
        private string fee;
        [DataMember(Name = "fee")]
        public string Fee
        {
            get { return fee; }
            set { fee = value; }
        }

        /// <summary>
        /// 通联商户商户号
        /// </summary>
        private string cmid;
        [DataMember(Name = "cmid")]
        public string Cmid
        {
            get { return cmid; }
            set { cmid = value; }
        }

        /// <summary>
        /// 通道ID
        /// </summary>
        private string chnlid;
        [DataMember(Name = "chnlid")]
        public string Chnlid
        {
            get { return chnlid; }
            set { chnlid = value; }
        }

        /// <summary>
        /// 通道返回完整信息（json）
        /// </summary>
        private string chnldata;
        /// <summary>
        /// Held as one unparsed string even though the reply carries JSON in it.
        /// </summary>
        [DataMember(Name = "chnldata")]
        public string Chnldata
        {
            get { return chnldata; }
            set { chnldata = value; }
        }

        /// <summary>
        /// 账户类型
        /// </summary>
        private string accttype;
        [DataMember(Name = "accttype")]
        public string Accttype
        {
            get { return accttype; }
            set { accttype = value; }
        }

        /// <summary>
        /// 签名
        /// </summary>
        private string sign;
        /// <summary>
        /// The reply's signature is stored as received; checking it is left to whoever handles the
        /// response.
        /// </summary>
        [DataMember(Name = "sign")]
        public string Sign
        {
            get { return sign; }
            set { sign = value; }
        }
    }

    /// <summary>
    /// Holds the AllinPay status strings and converts them for the rest of the system.
    /// </summary>
    public class AllinPayResCode
    {
        public const string SUCCESS = "SUCCESS";
        public const string FAIL = "FAIL";
        /// <summary>
        /// TSUCCESS and TFAIL are not read by ToSystemCode, so passing "0000" to it still yields
        /// ResCode.ERROR.
        /// </summary>
        public const string TSUCCESS = "0000";
        public const string TFAIL = "3999";

        /// <summary>
        /// Starts from ResCode.ERROR and switches only on "SUCCESS". For example, "FAIL", "0000",
        /// an empty string or null fall through the switch and return ResCode.ERROR. The match is
        /// case-sensitive, so "success" is an error too.
        /// </summary>
        public static int ToSystemCode(string code)
        {
            int systemCode = ResCode.ERROR;
            switch (code)
            {
                case SUCCESS:
                    systemCode = ResCode.SUCCESS;
                    break;
            }
            return systemCode;
        }
    }
}
