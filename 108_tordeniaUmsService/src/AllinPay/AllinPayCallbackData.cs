/*
 * Holds the callback payload from AllinPay about a transaction, one property per wire key, and
 * each DataMember name matches its key exactly in lower case. Nothing here checks or computes
 * anything. The serializer fills the private fields through the setters, and callers read them
 * afterwards, including the sign value that travels with the other fields.
 */
using System.Runtime.Serialization;

namespace tordenia.UmsService.AllinPay
{
    [DataContract]
    public class AllinPayCallbackData
    {
        private string appid;
        /// <summary>
        ///  appid
        /// </summary>
        [DataMember(Name = "appid")]
        public string Appid
        {
            get { return appid; }
            set { appid = value; }
        }

        private string outtrxid;
        /// <summary>
        ///  商户交易单号
        /// </summary>
        [DataMember(Name = "outtrxid")]
        public string Outtrxid
        {
            get { return outtrxid; }
            set { outtrxid = value; }
        }

        private string trxcode;
        /// <summary>
        ///  交易业务码
        /// </summary>
        [DataMember(Name = "trxcode")]
        public string Trxcode
        {
            get { return trxcode; }
            set { trxcode = value; }
        }

        private string trxid;
        /// <summary>
        ///  交易平台流水
        /// </summary>
        [DataMember(Name = "trxid")]
        public string Trxid
        {
            get { return trxid; }
            set { trxid = value; }
        }

        /// <summary>
        /// The amount is the only numeric field and is held as a long, so it carries a whole
        /// number. Every other value, including the pay time, stays a string for the caller to
        /// parse.
        /// </summary>
        private long trxamt;
        /// <summary>
        ///  交易金额
        /// </summary>
        [DataMember(Name = "trxamt")]
        public long Trxamt
        {
            get { return trxamt; }
            set { trxamt = value; }
        }

        private string paytime;
        /// <summary>
        ///  支付时间
        /// </summary>
        [DataMember(Name = "paytime")]
        public string Paytime
        {
            get { return paytime; }
            set { paytime = value; }
        }

        private string trxstatus;
        /// <summary>
        ///  交易状态
        /// </summary>
        [DataMember(Name = "trxstatus")]
        public string Trxstatus
        {
            get { return trxstatus; }
            set { trxstatus = value; }
        }

        private string cusid;
        /// <summary>
        /// 通联平台商户号
        /// </summary>
        [DataMember(Name = "cusid")]
        public string Cusid
        {
            get { return cusid; }
            set { cusid = value; }
        }

        private string cusorderid;
        /// <summary>
        ///  商户订单号
        /// </summary>
        [DataMember(Name = "cusorderid")]
        public string Cusorderid
        {
            get { return cusorderid; }
            set { cusorderid = value; }
        }

        /// <summary>
        /// The reserved text is stored exactly as received, with no structure imposed on it.
        /// </summary>
        private string trxreserved;
        /// <summary>
        ///  保留字段
        /// </summary>
        [DataMember(Name = "trxreserved")]
        public string Trxreserved
        {
            get { return trxreserved; }
            set { trxreserved = value; }
        }

        /// <summary>
        /// The signature is stored as received next to the data it accompanies; this class does not
        /// compare it against anything.
        /// </summary>
        private string sign;
        /// <summary>
        /// 签名
        /// </summary>
        [DataMember(Name = "sign")]
        public string Sign
        {
            get { return sign; }
            set { sign = value; }
        }

        /// <summary>
        /// Both constructors leave every field null or zero; values arrive through deserialization
        /// or the setters.
        /// </summary>
        public AllinPayCallbackData()
        {
        }

        public AllinPayCallbackData(string errCode, string errMsg)
        {
        }
    }
}
