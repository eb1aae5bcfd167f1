/*
 * Defines the request for the invoice query service. The envelope constructor sets ServiceKey, so
 * callers only build the data object and assign it to Data. The data object maps the order number,
 * taxpayer ID, Qpm, invoice code, invoice number and Jym to their wire names. Invoice code,
 * invoice number and Jym default to empty strings, while the other three stay null until set.
 */
using tordenia.os.Park.Invoice;
using System;
using System.Runtime.Serialization;

namespace tordenia.os.CATone.Invoice.Prisavik
{
    /// <summary>
    /// 发票查询服务的请求报文类
    /// </summary>
    [DataContract]
    public class PrisavikEInvoiceQueryRequest : PrisavikRequest
    {
        private PrisavikEInvoiceQueryRequestData _Data;

        /// <summary>
        /// 百望系统的接口服务名称：发票查询服务
        /// </summary>
        public PrisavikEInvoiceQueryRequest()
        {
            // Assigns the inherited ServiceKey at construction, so every instance targets this
            // service without the caller setting it.
            ServiceKey = "bwjf_InvoiceHandle_queryInvoice";
        }

        /// <summary>
        /// 请求报文包含的业务数据
        /// </summary>
        [DataMember(Name = "data")]
        public PrisavikEInvoiceQueryRequestData Data
        {
            // Not created by the constructor: Data is null until a
            // PrisavikEInvoiceQueryRequestData is assigned.
            get { return _Data; }
            set { _Data = value; }
        }

    }

    /// <summary>
    /// 报文包含的业务数据
    /// </summary>
    [Serializable]
    [DataContract]
    public class PrisavikEInvoiceQueryRequestData
    {
        private string _OrderNo;
        private string _TaxPayerID;
        private string _Qpm;
        private string _EInvoiceCode;
        private string _EInvoiceNumber;
        private string _Jym;

        /// <summary>
        /// Presets only the code, number and Jym to empty strings, so these are sent as empty text
        /// when a query is made by order number or Qpm alone.
        /// </summary>
        public PrisavikEInvoiceQueryRequestData()
        {
            EInvoiceCode = "";
            EInvoiceNumber = "";
            Jym = "";
        }

        /// <summary>
        /// 业务订单号
        /// </summary>
        [DataMember(Name = "order_num")]
        public string OrderNo
        {
            get { return _OrderNo; }
            set { _OrderNo = value; }
        }

        /// <summary>
        /// 企业识别号即纳税人识别号
        /// </summary>
        [DataMember(Name = "nsrsbh")]
        public string TaxPayerID
        {
            get { return _TaxPayerID; }
            set { _TaxPayerID = value; }
        }

        /// <summary>
        /// 发票请求唯一标识
        /// </summary>
        [DataMember(Name = "qpm")]
        public string Qpm
        {
            get { return _Qpm; }
            set { _Qpm = value; }
        }

        /// <summary>
        /// 发票代码
        /// </summary>
        [DataMember(Name = "fp_dm")]
        public string EInvoiceCode
        {
            get { return _EInvoiceCode; }
            set { _EInvoiceCode = value; }
        }

        /// <summary>
        /// 发票号
        /// </summary>
        [DataMember(Name = "fp_hm")]
        public string EInvoiceNumber
        {
            get { return _EInvoiceNumber; }
            set { _EInvoiceNumber = value; }
        }
        /// <summary>
        /// Serialized under "jym" and empty by default.
        /// </summary>
        [DataMember(Name = "jym")]
        public string Jym
        {

            get { return _Jym; }

            set { _Jym = value; }
        }

    }
}
