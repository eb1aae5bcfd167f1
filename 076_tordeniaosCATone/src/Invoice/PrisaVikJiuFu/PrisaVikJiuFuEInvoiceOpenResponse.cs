/*
 * Represents the reply to an electronic invoice issue call. It carries the code and message of
 * PrisaVikJiuFuResponse plus a data object with the issued invoice's details, which
 * deserialization fills from the data key.
 */
using System.Runtime.Serialization;

namespace tordenia.os.CATone.Invoice.PrisaVikJiuFu
{
    /// <summary>
    /// 电子发票开具响应
    /// </summary>
    [DataContract()]
    public partial class PrisaVikJiuFuEInvoiceOpenResponse : PrisaVikJiuFuResponse
    {
        private PrisaVikJiuFuEInvoiceOpenResponseData data;

        /// <summary>
        /// 返回相关参数信息
        /// </summary>
        [DataMember(Name = "data")]
        public PrisaVikJiuFuEInvoiceOpenResponseData Data
        {
            get { return data; }
            set { data = value; }
        }

        /// <summary>
        /// 设置请求参数
        /// </summary>
        public void SetRequest(PrisaVikJiuFuEInvoiceOpenRequest request)
        {
        }

        /// <summary>
        /// 电子发票开具响应
        /// </summary>
        public PrisaVikJiuFuEInvoiceOpenResponse(int code, string msg)
        {
            // The business class uses this constructor for failure replies with code -1; Data
            // stays null in those replies.
            this.Code = code;
            this.Msg = msg;
        }
    }
}
