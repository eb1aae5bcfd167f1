/*
 * Defines result-code conversion and message bodies for the refund and transaction-query
 * exchanges. Each property carries the same name for the XML serializer and the data-contract
 * serializer, so one class serves both formats. CcbOutreachResCode turns the bank's string result
 * into the service-wide integer result from CommonService. The refund body extends a shared
 * request body with the amount, order number, refund code and signature fields. The query response
 * body extends a shared response body with paging numbers, a single result item and a notice.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using tordenia.UmsService;
using log4net;
using System.Xml;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using Newtonsoft.Json;

namespace tordenia.UmsService.Ccb
{
    public class CcbOutreachResCode
    {
        /// <summary>
        /// 系统处理成功
        /// </summary>
        public const string SUCCESS = "000000";
        /// <summary>
        /// No case in ToSystemCode matches this code, so it converts to the unknown-error result
        /// like any other unlisted code.
        /// </summary>
        public const string ERROR = "11";

        /// <summary>
        /// Only an exact, case-sensitive match on "000000" yields GLOBAL_RESULT_OK. For example,
        /// "11", "0", an empty string or null all return GLOBAL_RESULT_UNKNOW_ERROR.
        /// </summary>
        public static int ToSystemCode(string code)
        {
            int res = CommonService.GLOBAL_RESULT_UNKNOW_ERROR;
            switch (code)
            {
                case SUCCESS:
                    res = CommonService.GLOBAL_RESULT_OK;
                    break;
            }
            return res;
        }
    }



    #region 退款
    /// <summary>
    /// 汇多商退款请求包
    /// </summary>
    [Serializable]
    [DataContract]
    public class CcbOutreachRefundRequestBody : CcbOutreachRequestBody
    {
        /// <summary>
        /// 退款金额
        /// </summary>
        [DataMember(Name = "MONEY")]
        [XmlElement(ElementName = "MONEY")]
        public decimal Money
        {
            // Decimal keeps the amount exact in base ten, so a value such as 12.30 is not rounded
            // the way a binary floating-point value would be.
            get;
            set;
        }

        /// <summary>
        /// 退款单号
        /// </summary>
        [DataMember(Name = "ORDER")]
        [XmlElement(ElementName = "ORDER")]
        public string OrderNo
        {
            get;
            set;
        }

        /// <summary>
        /// 交易退款码
        /// </summary>
        [DataMember(Name = "REFUND_CODE")]
        [XmlElement(ElementName = "REFUND_CODE")]
        public string RefundCode
        {
            get;
            set;
        }

        /// <summary>
        /// 报文签名字符串.
        /// base64(sign(BASE64(tran_date)+BASE64(account)+BASE64(order)+BASE64(payment_money)+BASE64(ymd)+BASE64(shop_id)+BASE64(pos_id)+BASE64(refund_code)))
        /// </summary>
        [DataMember(Name = "SIGN_INFO")]
        [XmlElement(ElementName = "SIGN_INFO")]
        public string SignInfo
        {
            // Neither constructor sets this. It has to be computed and assigned once the fields it
            // covers are final, and changing any of those fields afterwards leaves it stale.
            get;
            set;
        }

        /// <summary>
        /// 签名证书公钥Base64
        /// </summary>
        [DataMember(Name = "SIGNCERT")]
        [XmlElement(ElementName = "SIGNCERT")]
        public string SignCert
        {
            // Also left unset by both constructors, so assign it together with SignInfo.
            get;
            set;
        }

        public CcbOutreachRefundRequestBody()
            : base()
        {
        }
        /// <summary>
        /// Implicitly runs the base parameterless constructor first, then sets the three refund
        /// fields, leaving SignInfo and SignCert null.
        /// </summary>
        public CcbOutreachRefundRequestBody(decimal money,
            string orderNo,
            string refundCode)
        {
            Money = money;
            OrderNo = orderNo;
            RefundCode = refundCode;
        }
    }
    #endregion

    #region 交易查询
    /// <summary>
    /// 汇多商交易查询响应包
    /// </summary>
    [Serializable]
    [DataContract]
    public class CcbOutreachQueryResponseBody : CcbOutreachResponseBody
    {

        /// <summary>
        /// The page number of this result. Comparing it with PageCount tells whether more pages
        /// remain.
        /// </summary>
        [DataMember(Name = "CUR_PAGE")]
        [XmlElement(ElementName = "CUR_PAGE")]
        public int CurPage
        {
            get;
            set;
        }

        [DataMember(Name = "PAGE_COUNT")]
        [XmlElement(ElementName = "PAGE_COUNT")]
        public int PageCount
        {
            get;
            set;
        }

        /// <summary>
        /// 当前结果
        /// </summary>
        [DataMember(Name = "LIST")]
        [XmlElement(ElementName = "LIST")]
        public CcbOutreachQueryResponseBodyItem List
        {
            // Typed as a single item rather than a collection, so one LIST record is bound per
            // response.
            get;
            set;
        }

        /// <summary>
        /// 提示信息
        /// </summary>
        [DataMember(Name = "NOTICE")]
        [XmlElement(ElementName = "NOTICE")]
        public string Notice
        {
            get;
            set;
        }
        /// <summary>
        /// Chains explicitly to the base constructor and assigns nothing itself, so CurPage and
        /// PageCount start at zero and List and Notice start at null.
        /// </summary>
        public CcbOutreachQueryResponseBody()
            : base()
        {

        }
    }

    /// <summary>
    /// 汇多商交易查询响应报文列表
    /// </summary>
    [Serializable]
    [DataContract]
    public class CcbOutreachQueryResponseBodyItem
    {
        /// <summary>
        /// 交易日期
        /// </summary>
        [DataMember(Name = "TRAN_DATE")]
        [XmlElement(ElementName = "TRAN_DATE")]
        public string TranDate
        {
            get;
            set;
        }

        /// <summary>
        /// 清算日期
        /// </summary>
        [DataMember(Name = "ACC_DATE")]
        [XmlElement(ElementName = "ACC_DATE")]
        public string AccDate
        {
            get;
            set;
        }

        /// <summary>
        ///  交易单号
        /// </summary>
        [DataMember(Name = "ORDER")]
        [XmlElement(ElementName = "ORDER")]
        public string OrderNo
        {
            get;
            set;
        }

        /// <summary>
        /// 交易账号
        /// </summary>
        [DataMember(Name = "ACCOUNT")]
        [XmlElement(ElementName = "ACCOUNT")]
        public string Account
        {
            get;
            set;
        }

        /// <summary>
        /// 实际支付金额
        /// </summary>
        [DataMember(Name = "PAYMENT_MONEY")]
        [XmlElement(ElementName = "PAYMENT_MONEY")]
        public decimal PaymentMoney
        {
            get;
            set;
        }

        /// <summary>
        /// 实际退款金额
        /// </summary>
        [DataMember(Name = "REFUND_MONEY")]
        [XmlElement(ElementName = "REFUND_MONEY")]
        public decimal RefundMoney
        {
            get;
            set;
        }

        /// <summary>
        /// 机具号
        /// </summary>
        [DataMember(Name = "POS_ID")]
        [XmlElement(ElementName = "POS_ID")]
        public string PosId
        {
            get;
            set;
        }

        /// <summary>
        /// 自由域1
        /// </summary>
        [DataMember(Name = "REM1")]
        [XmlElement(ElementName = "REM1")]
        public string Rem1
        {
            get;
            set;
        }

        /// <summary>
        /// 自由域2
        /// </summary>
        [DataMember(Name = "REM2")]
        [XmlElement(ElementName = "REM2")]
        public string Rem2
        {
            get;
            set;
        }
        /// <summary>
        ///1-成功;2-失败;4-交易受理;9-支付中;A-退款成功;S-超时失败
        /// </summary>
        [DataMember(Name = "ORDER_STATUS")]
        [XmlElement(ElementName = "ORDER_STATUS")]
        public int OrderStatus
        {
            get;
            set;
        }
    }
    #endregion
}
