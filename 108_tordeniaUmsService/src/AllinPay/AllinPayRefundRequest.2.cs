using System;
using System.Security.Cryptography;
using System.Runtime.Serialization;

namespace tordenia.UmsService.AllinPay
{
    #region 通联支付退款请求和响应报文
    /// <summary>
    /// 通联支付退款请求报文
    /// </summary>
    [DataContract]
    [Serializable()]
    public class AllinPayRefundRequest
    {
        /// <summary>
        /// Y	机构号，年平台分配，必须
        /// </summary>
        [DataMember(Name = "orgid")]
        public string Orgid
        {
            get;
            set;
        }

        /// <summary>
        /// Y	商户号
        /// </summary>
        [DataMember(Name = "cusid")]
        public string Cusid
        {
            get;
            set;
        }

        /// <summary>
        /// N	应用ID，4.1.9及以前版本必须，4.1.9以后不再需要
        /// </summary>
        [DataMember(Name = "appid")]
        public string Appid
        {
            get;
            set;
        }

        /// <summary>
        /// N	版本号（缺省值11 ，11 指 V1.1）,固定值：11
        /// </summary>
        [DataMember(Name = "version")]
        public string Version
        {
            get;
            set;
        }

        /// <summary>
        /// Y	退款金额  以分为单位，必须是(0,999999999]之间的整数  3000 表示为 30.00 元
        /// 对同一笔交易部分退款时，退款金额累加÷原消费金额≤100%
        /// </summary>
        [DataMember(Name = "trxamt")]
        public long Trxamt
        {
            get;
            set;
        }

        /// <summary>
        /// Y	请求方流水号
        /// 20 以内，不含特殊字符，机构下该字段不能重
        /// </summary>
        [DataMember(Name = "reqsn")]
        public string Reqsn
        {
            get;
            set;
        }

        /// <summary>
        /// Y	原请求流水号
        /// </summary>
        [DataMember(Name = "oldreqsn")]
        public string Oldreqsn
        {
            get;
            set;
        }

        /// <summary>
        /// N	原交易流水号
        /// 与原请求流水号必填一个
        /// </summary>
        [DataMember(Name = "oldtrxid")]
        public string Oldtrxid
        {
            get;
            set;
        }

        /// <summary>
        /// N	备注
        /// </summary>
        [DataMember(Name = "remark")]
        public string Remark
        {
            get;
            set;
        }

        /// <summary>
        /// N	优惠明细,微信退款时使用，JSON格式：{"goods_id":"111","wxpay_goods_id":"222","goodsname":"test","quantity":"1", "price":"238"}，英文双引号以\转义
        /// </summary>
        [DataMember(Name = "benefitdetail")]
        public string Benefitdetail
        {
            get;
            set;
        }

        /// <summary>
        /// N	8-32以内随机字符串
        /// </summary>
        [DataMember(Name = "randomstr")]
        public string Randomstr
        {
            get;
            set;
        }

        /// <summary>
        /// N	专业机构透传字段 字段说明见说明文档附录：Json参数示例
        /// </summary>
        [DataMember(Name = "chnldata")]
        public string Chnldata
        {
            get;
            set;
        }

        /// <summary>
        /// Y	1RSA,固定RSA
        /// </summary>
        [DataMember(Name = "signtype")]
        public string Signtype
        {
            get;
            set;
        }

        /// <summary>
        /// Y	加密签名 签名原文为除去该字段其余所有Json格式的请求参数列表(不包含最外层大括号)，加密串中"+"，"/"不能被URLECode编码  
        /// 签名（RSA）：签名原文小写，用通联通道测试工具对原文进行签名得到加密串
        /// </summary>
        [DataMember(Name = "sign")]
        public string Sign
        {
            get;
            set;
        }

        /// <summary>
        /// Version comes from AllinPayTradeUtil and the sign type is fixed to RSA, so every refund
        /// request starts with the same version and signing method.
        /// </summary>
        public AllinPayRefundRequest()
        {
            Version = AllinPayTradeUtil.AllpayVersion;
            Signtype = "RSA";
        }

    }
    #endregion
}
