using System;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace tordenia.os.CATone.Invoice.PrisaVikJiuFu
{
    /// <summary>
    /// 玖富平台EInvoiceRequest，EInvoiceResponse基类
    /// </summary>
    [DataContract]
    [Serializable()]
    public class PrisaVikJiuFuRequest
    {
        public PrisaVikJiuFuRequest() { }
    }

    /// <summary>
    /// 电子发票开票查询API请求信息
    /// </summary>
    [DataContract]
    public class PrisaVikJiuFuEInvoiceQueryRequest : PrisaVikJiuFuRequest
    {
        private string sellerTaxCode;
        private string kpzdbs;
        private string fpType;
        private string cxfs;
        private string cxtj;
        private string fullInfo;
        /// <summary>
        /// 销方税号	是	销方纳税人识别号
        /// </summary>
        [DataMember(Name = "sellerTaxCode")]
        public string SellerTaxCode { get => sellerTaxCode; set => sellerTaxCode = value; }

        /// <summary>
        /// 开票终端编码	是	开票终端编码，由百望提供
        /// </summary>
        [DataMember(Name = "kpzdbs")]
        public string Kpzdbs { get => kpzdbs; set => kpzdbs = value; }

        /// <summary>
        /// 固定填写“026”
        /// </summary>
        [DataMember(Name = "fpType")]
        public string FpType { get => fpType; set => fpType = value; }

        /// <summary>
        /// 固定填写“2”
        /// </summary>
        [DataMember(Name = "cxfs")]
        public string Cxfs { get => cxfs; set => cxfs = value; }

        /// <summary>
        /// 如果查询交易流水号，则为流水号；
        /// 如果查询原发票代码发票号码，则为两者连接使用英文逗号连接。
        /// </summary>
        [DataMember(Name = "cxtj")]
        public string Cxtj { get => cxtj; set => cxtj = value; }

        /// <summary>
        /// 默认填0。
        /// 为1时返回商品明细以及关联的发票信息；
        /// 为0时不返回商品明细和关联发票信息。
        /// </summary>
        [DataMember(Name = "fullInfo")]
        public string FullInfo { get => fullInfo; set => fullInfo = value; }

        /// <summary>
        /// These defaults match the documented fixed values, so a caller needs to set only the tax
        /// code, terminal and query condition.
        /// </summary>
        public PrisaVikJiuFuEInvoiceQueryRequest()
        {
            FpType = "026";
            Cxfs = "2";
            FullInfo = "0";
        }
    }


    [DataContract]
    [ServiceKnownType(typeof(PrisaVikJiuFuEInvoiceOpenResponse))]
    [Serializable()]
    public class PrisaVikJiuFuResponse
    {
        /// <summary>
        /// Code is an int, so a missing "code" in the reply reads as 0, the success value.
        /// </summary>
        private int code;
        private string msg;
        /// <summary>
        /// 0 请求成功，业务成功 
        /// 1 请求成功，业务失败 
        /// 2 请求失败，返回错误信息（网络错误、参数错误等）
        /// </summary>
        [DataMember(Name = "code")]
        public int Code { get => code; set => code = value; }

        [DataMember(Name = "msg", EmitDefaultValue = false)]
        public string Msg { get => msg; set => msg = value; }

        public PrisaVikJiuFuResponse() { }

        public PrisaVikJiuFuResponse(int code, string msg)
        {
            this.Code = code;
            this.Msg = msg;
        }
    }

    [DataContract]
    public class PrisaVikJiuFuEInvoiceOpenResponse : PrisaVikJiuFuResponse
    {
        private PrisaVikJiuFuEInvoiceOpenResponseData data;

        [DataMember(Name = "data")]
        public PrisaVikJiuFuEInvoiceOpenResponseData Data { get => data; set => data = value; }

        /// <summary>
        /// The request argument is ignored and nothing is stored from it.
        /// </summary>
        public void SetRequest(PrisaVikJiuFuEInvoiceOpenRequest request)
        { }

        /// <summary>
        /// This class has no parameterless constructor. The DataContract serialiser does not need
        /// one, but code that calls new on this class must use this overload.
        /// </summary>
        public PrisaVikJiuFuEInvoiceOpenResponse(int code, string msg)
        {
            this.Code = code;
            this.Msg = msg;
        }

    }

    [DataContract]
    public class PrisaVikJiuFuEInvoiceOpenResponseData
    {
        private string bizId;
        /// <summary>
        /// 销方企业税号
        /// </summary>
        private string sellerTaxCode;
        /// <summary>
        /// 交易流水号
        /// </summary>
        private string reqSerialNo;
        /// <summary>
        /// 发票种类编码
        /// </summary>
        private string invoiceKindCode;
        /// <summary>
        /// 发票代码
        /// </summary>
        private string invoiceCode;
        /// <summary>
        /// 发票号码
        /// </summary>
        private string invoiceNo;
        /// <summary>
        /// 开票日期
        /// </summary>
        private string invoiceDate;
        /// <summary>
        /// 价税合计金额
        /// </summary>
        private decimal totalAmount;
        /// <summary>
        /// 唯一业务ID
        /// </summary>
        [DataMember(Name = "bizId")]
        public string BizId { get => bizId; set => bizId = value; }
        [DataMember(Name = "sellerTaxCode")]
        public string SellerTaxCode { get => sellerTaxCode; set => sellerTaxCode = value; }
        [DataMember(Name = "reqSerialNo")]
        public string ReqSerialNo { get => reqSerialNo; set => reqSerialNo = value; }
        [DataMember(Name = "invoiceKindCode")]
        public string InvoiceKindCode { get => invoiceKindCode; set => invoiceKindCode = value; }

        /// <summary>
        /// 返回的发票代码为2个的情况下表示为专票：第一发票代码为抵扣票、第二个发票代码为不可抵扣票
        /// </summary>
        [DataMember(Name = "invoiceCode")]
        public string InvoiceCode { get => invoiceCode; set => invoiceCode = value; }

        /// <summary>
        /// 返回的发票号码为2个的情况下表示为专票：第一发票代码为抵扣票、第二个发票代码为不可抵扣票，多个号码之间用英文半角","隔开
        /// </summary>
        [DataMember(Name = "invoiceNo")]
        public string InvoiceNo { get => invoiceNo; set => invoiceNo = value; }
        [DataMember(Name = "invoiceDate")]
        public string InvoiceDate { get => invoiceDate; set => invoiceDate = value; }
        /// <summary>
        /// The amount is a decimal in the reply. A non-numeric value fails deserialisation of the
        /// whole response.
        /// </summary>
        [DataMember(Name = "totalAmount")]
        public decimal TotalAmount { get => totalAmount; set => totalAmount = value; }
    }
}
