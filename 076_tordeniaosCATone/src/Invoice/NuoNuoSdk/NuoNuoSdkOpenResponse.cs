/*
 * Data contract for the NuoNuo SDK reply to an invoice opening call, mapped to the JSON names
 * code, describe and result. ResultData holds only the invoice serial number. The two-argument
 * constructor fills Code and Describe and leaves Result null, so a reply can be built locally from
 * just a code and a message.
 */
using System.Runtime.Serialization;

namespace tordenia.os.CATone.Invoice.NuoNuoSdk
{
    [DataContract]
    public partial class NuoNuoSdkOpenResponse
    {
        private string code;
        private string describe;
        private ResultData result;

        /// <summary>
        /// 返回结果的编码
        /// </summary>

        [DataMember(Name = "code")]
        public string Code
        {
            get { return code; }
            set { code = value; }
        }

        /// <summary>
        /// 返回结果的描述
        /// </summary>

        [DataMember(Name = "describe")]
        public string Describe
        {
            get { return describe; }
            set { describe = value; }
        }

        /// <summary>
        /// 返回结果
        /// </summary>

        [DataMember(Name = "result")]
        public ResultData Result
        {
            get { return result; }
            set { result = value; }
        }

        public NuoNuoSdkOpenResponse()
        {
            
        }

        /// <summary>
        /// Result stays null here, so readers must check it before reading InvoiceSerialNum.
        /// </summary>
        public NuoNuoSdkOpenResponse(string code, string message)
        {
            Code = code;
            Describe = message;
        }
    }

    [DataContract]
    public partial class ResultData
    {
        private string invoiceSerialNum;

        /// <summary>
        /// 发票流水号，具有唯一性
        /// </summary>
        /// <remarks>
        /// 返回的是发票流水号
        /// 失败则返回-1
        /// </remarks>
        [DataMember(Name = "invoiceSerialNum")]
        public string InvoiceSerialNum
        {
            get { return invoiceSerialNum; }
            set { invoiceSerialNum = value; }
        }
    }
}
