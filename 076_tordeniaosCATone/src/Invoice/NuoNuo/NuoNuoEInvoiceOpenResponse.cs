/*
 * Data contract for a NuoNuo invoice open response that maps the status, message and fpqqlsh JSON
 * names onto properties.
 */
using System.Runtime.Serialization;

namespace tordenia.os.CATone.Invoice.NuoNuo
{
    [DataContract]
    public class NuoNuoEInvoiceOpenResponse
    {
        /// <summary>
        /// 状态
        /// </summary>
        [DataMember(Name = "status")]
        public string Status { get; set; }
        /// <summary>
        /// 消息
        /// </summary>
        [DataMember(Name = "message")]
        public string Message { get; set; }
        /// <summary>
        /// 请求流水号
        /// </summary>
        [DataMember(Name = "fpqqlsh")]
        public string Fpqqlsh { get; set; }
        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="status"></param>
        /// <param name="message"></param>
        public NuoNuoEInvoiceOpenResponse(string status, string message)
        {
            // Only status and message are set here, so Fpqqlsh stays null unless it is assigned
            // later or filled by deserialization.
            this.Status = status;
            this.Message = message;
        }
    }
}
