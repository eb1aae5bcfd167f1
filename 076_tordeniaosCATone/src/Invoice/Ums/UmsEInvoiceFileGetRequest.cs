using System;
using System.Runtime.Serialization;

namespace tordenia.os.CATone.Invoice.Ums
{
    /// <summary>
    /// 电子发票影像文件下载请求
    /// </summary>
    [DataContract]
    public class UmsEInvoiceFileGetRequest : UmsEInvoiceRequest
    {
        /// <summary>
        /// 是否需要返回影像反转后的内容
        /// </summary>
        [DataMember(Name = "reversing", EmitDefaultValue = false)]
        public string Reversing { get; set; }

        /// <summary>
        /// 是否需要返回base64编码的影像内容
        /// </summary>
        [DataMember(Name = "needImg", EmitDefaultValue = false)]
        public string NeedImg { get; set; }

        #region 构造方法
        /// <summary>
        /// 构造方法
        /// </summary>
        public UmsEInvoiceFileGetRequest() : base()
        {
            // MsgType is set after base() runs. It matches the "pickup" the other constructor
            // passes to base, so both constructors build a download request. Reversing and NeedImg
            // are left out of the output while null.
            MsgType = "pickup";
        }

        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="msgSrc">小票编号</param>
        /// <param name="requestTimestamp">时间戳</param>
        /// <param name="mid">mid 商户号</param>
        /// <param name="tid">tid 终端号</param>
        /// <param name="billNo">billNo 业务单号</param>
        /// <param name="billDate">billDate 发票开票日期</param>
        public UmsEInvoiceFileGetRequest(string msgSrc, DateTime requestTimestamp,
            string mid, string tid, string billNo, DateTime billDate)
            : base(msgSrc, "pickup", requestTimestamp, mid, tid, billNo, billDate)
        {

        }
        #endregion
    }
}
