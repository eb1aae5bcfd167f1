// Written for the build: the reply side of the PiaoTong request (PiaoTongRequest.cs), members as PiaoTongBusiness/PiaoTongUtil use them;
// wire names follow the request's (code/msg as in PiaoTongEInvoiceQueryResponseData, content/sign/serialNo as in PiaoTongRequest).
using System;
using System.Runtime.Serialization;

namespace tordenia.os.CATone.Invoice.PiaoTong
{
    /// <summary>
    /// 票通平台应答
    /// </summary>
    [Serializable]
    [DataContract]
    [KnownType(typeof(PiaoTongEInvoiceOpenResponseData))]
    [KnownType(typeof(PiaoTongEInvoiceQueryResponseData))]
    public class PiaoTongResponse
    {
        [DataMember(Name = "code")]
        public string Code { get; set; }

        [DataMember(Name = "msg")]
        public string Msg { get; set; }

        [DataMember(Name = "serialNo", EmitDefaultValue = false)]
        public string SerialNo { get; set; }

        [DataMember(Name = "content", EmitDefaultValue = false)]
        public string Content { get; set; }

        [DataMember(Name = "sign", EmitDefaultValue = false)]
        public string Sign { get; set; }

        /// <summary>
        /// 解密后的业务数据
        /// </summary>
        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public PiaoTongResponseData Data { get; set; }

        public PiaoTongResponse() { }

        public PiaoTongResponse(string code, string msg)
        {
            this.Code = code;
            this.Msg = msg;
        }
    }

    /// <summary>
    /// 票通应答的业务数据
    /// </summary>
    [DataContract, Serializable]
    public class PiaoTongResponseData
    {
    }

    /// <summary>
    /// 开具电子发票返回数据
    /// </summary>
    [DataContract, Serializable]
    public class PiaoTongEInvoiceOpenResponseData : PiaoTongResponseData
    {
        /// <summary>
        /// 开票方订单号
        /// </summary>
        [DataMember(Name = "invoiceReqSerialNo")]
        public string OrderNo { get; set; }
    }
}
