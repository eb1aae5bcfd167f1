using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace tordenia.UmsService.AllinPay
{
    [Serializable]
    [DataContract]
    public class AllinPayScanqrpayRequest
    {
        public AllinPayScanqrpayRequest()
        {
            // Version and Signtype are set on every new request. Signtype is always "RSA" unless a
            // caller changes it.
            this.Version = AllinPayTradeUtil.AllpayVersion;
            this.Signtype = "RSA";
        }
        /// <summary>
        /// 机构
        /// </summary>
        [DataMember(Name = "orgid")]
        public string Orgid { get; set; }
        /// <summary>
        /// 商户编号
        /// </summary>
        [DataMember(Name = "cusid")]
        public string Cusid { get; set; }
        /// <summary>
        /// 应用
        /// </summary>
        [DataMember(Name = "appid")]
        public string Appid { get; set; }
        /// <summary>
        /// 版本
        /// </summary>
        [DataMember(Name = "version")]
        public string Version { get; set; }

        /// <summary>
        /// 交易金额
        /// </summary>
        [DataMember(Name = "trxamt")]
        public long Trxamt { get; set; }

        /// <summary>
        ///请求方交易流水
        /// </summary>
        [DataMember(Name = "reqsn")]
        public string Reqsn { get; set; }

        /// <summary>
        /// 商品描述
        /// </summary>
        [DataMember(Name = "body")]
        public string Body { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        [DataMember(Name = "remark")]
        public string Remark { get; set; }
        /// <summary>
        /// 授权码
        /// </summary>
        [DataMember(Name = "authcode")]
        public string Authcode { get; set; }

        /// <summary>
        ///否 优惠参数
        /// </summary>
        [DataMember(Name = "goods_tag")]
        public string Goodstag { get; set; }

        /// <summary>
        /// 上送no_credit--指定不能使用信用卡支付
        /// </summary>
        [DataMember(Name = "limit_pay")]
        public string Limitpay { get; set; }

        /// <summary>
        /// 营销优惠 不参加优惠:[]
        /// </summary>
        [DataMember(Name = "benefitdetail")]
        public string Benefitdetail { get; set; }

        /// <summary>
        /// 仅适用于微信支付，需求出现，固定传固定值即WECHAT_APP_ID_PLACEHOLDER
        /// </summary>
        [DataMember(Name = "sub_appid")]
        public string Subappid { get; set; }

        /// <summary>
        /// 商户id
        /// </summary>
        [DataMember(Name = "chnlstoreid")]
        public string Chnlstoreid { get; set; }

        /// <summary>
        /// 渠道终端号或者终端ip地址
        /// </summary>
        [DataMember(Name = "subbranch")]
        public string Subbranch { get; set; }

        /// <summary>
        /// 身份证号，JSAPI支付宝支付必传
        /// </summary>
        [DataMember(Name = "idno")]
        public string Idno { get; set; }

        /// <summary>
        /// 扩展参数选填见spec
        /// </summary>
        [DataMember(Name = "extendparams")]
        public string Extendparams { get; set; }

        /// <summary>
        /// 姓名，JSAPI支付宝支付必传
        /// </summary>
        [DataMember(Name = "truename")]
        public string Truename { get; set; }

        /// <summary>
        /// 上线类型
        /// 通联站点服务商数据上报
        /// </summary>
        [DataMember(Name = "asinfo")]
        public string Asinfo { get; set; }

        /// <summary>
        /// 上送99代表不分期
        /// </summary>
        [DataMember(Name = "fqnum")]
        public string Fqnum { get; set; }

        /// <summary>
        /// 异步通知url
        /// </summary>
        [DataMember(Name = "notify_url")]
        public string Notifyurl { get; set; }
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
        /// 终端信息
        /// </summary>
        [DataMember(Name = "terminfo")]
        public string Terminfo { get; set; }

        /// <summary>
        /// 操作员号
        /// </summary>
        [DataMember(Name = "operatorid")]
        public string Operatorid { get; set; }

        /// <summary>
        /// 随机字符串
        /// </summary>
        [DataMember(Name = "randomstr")]
        public string Randomstr { get; set; }
    }
}
