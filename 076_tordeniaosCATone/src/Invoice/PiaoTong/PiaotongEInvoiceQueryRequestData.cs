using System.Runtime.Serialization;

namespace tordenia.os.CATone.Invoice.PiaoTong
{
    /// <summary>
    /// 飘通发票查询请求数据
    /// </summary>
    [DataContract]
    public class PiaoTongEInvoiceQueryRequestData : PiaoTongRequestData
    {
        /// <summary>
        /// 平台分配的销方税号
        /// </summary>
        [DataMember(Name="taxpayerNum")]
        public string SalerTaxNum { get; set; }

        /// <summary>
        /// 开票方订单号
        /// </summary>
        [DataMember(Name="invoiceReqSerialNo")]
        public string OrderNo { get; set; }
    }
}
