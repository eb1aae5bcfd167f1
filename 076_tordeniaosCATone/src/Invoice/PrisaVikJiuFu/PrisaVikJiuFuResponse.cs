/*
 * Declares serializable data contracts for an invoice platform: an empty request base and a
 * response carrying an integer result code and optional message. The open-response subtype is
 * registered as a known type for service contracts that declare the base response.
 */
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
        /// <summary>
        /// Has no members, so it serializes to an empty object.
        /// </summary>
        public PrisaVikJiuFuRequest() { }
    }
    public partial class PrisaVikJiuFuEInvoiceQueryRequest : PrisaVikJiuFuRequest
    {
    }


    /// <summary>
    /// ServiceKnownType lets a service contract declared with the base response carry the
    /// open-response subtype.
    /// </summary>
    [DataContract]
    [ServiceKnownType(typeof(PrisaVikJiuFuEInvoiceOpenResponse))]
    [Serializable()]
    public class PrisaVikJiuFuResponse
    {
        private int code;
        private string msg;
        /// <summary>
        /// 0 请求成功，业务成功 
        /// 1 请求成功，业务失败 
        /// 2 请求失败，返回错误信息（网络错误、参数错误等）
        /// </summary>
        [DataMember(Name = "code")]
        public int Code { get => code; set => code = value; }

        /// <summary>
        /// EmitDefaultValue is false, so a null message is left out of the serialized output.
        /// </summary>
        [DataMember(Name = "msg", EmitDefaultValue = false)]
        public string Msg { get => msg; set => msg = value; }

        public PrisaVikJiuFuResponse() { }

        /// <summary>
        /// Sets both values; the meaning of each code follows the summary on Code.
        /// </summary>
        public PrisaVikJiuFuResponse(int code, string msg)
        {
            this.Code = code;
            this.Msg = msg;
        }
    }
    public partial class PrisaVikJiuFuEInvoiceOpenResponse : PrisaVikJiuFuResponse
    {

    }
    public partial class PrisaVikJiuFuEInvoiceOpenResponseData
    {
    }
}
