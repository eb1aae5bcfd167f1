/*
 * Describes a payment-query reply as a flat set of string fields, each mapped to a lowercase wire
 * key through its DataMember name. Amounts, times and codes stay as strings, so nothing is parsed
 * or validated here, and callers convert trxamt or fintime themselves. A serializer fills the
 * fields through the empty constructor. A two-argument constructor builds a reply that carries
 * only a status code and a message.
 */
using System.Runtime.Serialization;
using Newtonsoft.Json;

namespace tordenia.UmsService.AllinPay
{
    /// <summary>
    /// Opt-in contract: only members marked DataMember are serialized, and each is written under
    /// the key given in Name rather than under the property name.
    /// </summary>
    [DataContractAttribute]
    public class AllinPayQueryResponse
    {
        //应答状态码
        [DataMember(Name = "retcode")]
        public string Retcode { get; set; }
        
        //应答状态码描述
        [DataMember(Name = "retmsg")]
        public string Retmsg { get; set; }

        //商户号
        [DataMember(Name = "cusid")]
        public string Cusid { get; set; }

        //应用ID
        [DataMember(Name = "appid")]
        public string Appid { get; set; }

        //通联支付核心系统流水号
        [DataMember(Name = "trxid")]
        public string Trxid { get; set; }

        //渠道返回流水号
        [DataMember(Name = "chnltrxid")]
        public string Chnltrxid { get; set; }

        //商户订单号
        [DataMember(Name = "reqsn")]
        public string Reqsn { get; set; }

        //交易类型
        [DataMember(Name = "trxcode")]
        public string Trxcode { get; set; }

        //交易金额，单位分
        [DataMember(Name = "trxamt")]
        public string Trxamt { get; set; }

        //交易状态
        [DataMember(Name = "trxstatus")]
        public string Trxstatus { get; set; }

        //付款方账号
        [DataMember(Name = "acct")]
        public string Acct { get; set; }

        //交易完成时间格式yyyyMMddHHmmss
        [DataMember(Name = "fintime")]
        public string Fintime { get; set; }

        //随机字符串
        [DataMember(Name = "randomstr")]
        public string Randomstr { get; set; }

        //错误信息描述
        [DataMember(Name = "errmsg")]
        public string Errmsg { get; set; }

        //银商下的商户号
        [DataMember(Name = "cmid")]
        public string Cmid { get; set; }

        //银商下的终端号
        [DataMember(Name = "chnlid")]
        public string Chnlid { get; set; }

        //订单金额，单位分
        [DataMember(Name = "initamt")]
        public string Initamt { get; set; }

        //交易手续费，由代理商设置
        [DataMember(Name = "fee")]
        public string Fee { get; set; }

        //OPENID 字符串
        [DataMember(Name = "chnldata")]
        public string Chnldata { get; set; }

        //付款类型枚举：
        //01 借记账户
        //02 贷记账户
        //99 其它
        [DataMember(Name = "accttype")]
        public string Accttype { get; set; }

        //通联验签数据
        [DataMember(Name = "sign")]
        public string Sign { get; set; }

        /// <summary>
        /// Declaring the two-argument constructor removes the implicit parameterless one, so this
        /// one keeps new AllinPayQueryResponse() and serializers that need it working.
        /// </summary>
        public AllinPayQueryResponse()
        {
        }

        public AllinPayQueryResponse(string respCode, string respMsg)
        {
            // Only the status pair is set, and every other field, including Sign, stays null.
            Retcode = respCode;
            Retmsg = respMsg;
        }
    }
}
