/*
 * Holds the fields of an AllinPay refund request, each bound by DataMember to a lowercase wire key
 * such as trxamt or oldreqsn. The constructor presets the version and the signature type. The
 * order numbers, amount, random string and Sign are left for the caller to fill, and nothing here
 * computes or checks Sign. Trxamt is a long, so the amount is carried as a whole number.
 */
using System;
using System.Runtime.Serialization;

namespace tordenia.UmsService.AllinPay
{
    [Serializable]
    [DataContract]
    public class AllinPayRefundRequest
    {
        /// <summary>
        /// 机构号
        /// </summary>
        [DataMember(Name = "orgid")]
        public string Orgid { get; set; }

        /// <summary>
        /// 商户号
        /// </summary>
        [DataMember(Name = "cusid")]
        public string Cusid { get; set; }

        /// <summary>
        /// 已经备案的APPID
        /// </summary>
        [DataMember(Name = "appid")]
        public string Appid { get; set; }

        /// <summary>
        /// 版本号 0.0.0.1
        /// </summary>
        [DataMember(Name = "version")]
        public string Version { get; set; }

        /// <summary>
        /// 退款金额
        /// </summary>
        [DataMember(Name = "trxamt")]
        public long Trxamt { get; set; }

        /// <summary>
        /// 商户（平台）订单号
        /// </summary>
        [DataMember(Name = "reqsn")]
        public string Reqsn { get; set; }

        /// <summary>
        /// 原收款商户（平台）订单号
        /// </summary>
        [DataMember(Name = "oldreqsn")]
        public string Oldreqsn { get; set; }

        /// <summary>
        /// 原支付交易流水号
        /// </summary>
        [DataMember(Name = "oldtrxid")]
        public string Oldtrxid { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        [DataMember(Name = "remark")]
        public string Remark { get; set; }

        /// <summary>
        /// 优惠详细
        /// </summary>
        [DataMember(Name = "benefitdetail")]
        public string Benefitdetail { get; set; }

        /// <summary>
        /// 商户生成的随机字符串
        /// </summary>
        [DataMember(Name = "randomstr")]
        public string Randomstr { get; set; }

        /// <summary>
        /// Sent under the chnldata key and left null unless the caller sets it.
        /// </summary>
        [DataMember(Name = "chnldata")]
        public string Chnldata { get; set; }

        /// <summary>
        /// 签名类型
        /// </summary>
        [DataMember(Name = "signtype")]
        public string Signtype { get; set; }

        /// <summary>
        /// 签名
        /// </summary>
        [DataMember(Name = "sign")]
        public string Sign { get; set; }

        /// <summary>
        /// Runs for every new request, so Version and Signtype are set before any caller code.
        /// Assigning either one afterwards overrides these defaults.
        /// </summary>
        public AllinPayRefundRequest()
        {
            // Version comes from the shared AllinPayTradeUtil constant, so every request built
            // this way carries the same version.
            Version = AllinPayTradeUtil.AllpayVersion;
            Signtype = "RSA";
        }
    }
}
