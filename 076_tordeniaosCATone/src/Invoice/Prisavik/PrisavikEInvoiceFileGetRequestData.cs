using System;
using System.Runtime.Serialization;

namespace tordenia.os.CATone.Invoice.Prisavik
{
    /// <summary>
    /// 获取电子发票文件请求数据
    /// </summary>
    [Serializable]
    [DataContract]
    public class PrisavikEInvoiceFileGetRequestData
    {
        /// <summary>
        /// 纳税人识别号
        /// </summary>
        [DataMember(Name = "nsrsbh")]
        public string TaxPayerID { get; set; }

        /// <summary>
        /// 第三方订单号(编码规则：8 位厂商编码+8 位日期+8 位自增流水号(左补零))
        /// 查询时order_num 和fpdm 选传一个就行
        /// </summary>
        [DataMember(Name = "order_num")]
        public string OrderNo { get; set; }

        /// <summary>
        /// 请求唯一验证码(查询验证码为必填)
        /// </summary>
        [DataMember(Name = "qpm")]
        public string Qpm { get; set; }
    }
}
