/*
 * Defines the base response contract for an invoice platform, mapping the JSON keys "result",
 * "msg" and "code" to string properties. The attributes register the open, query, file-get and
 * access-token subtypes so they can be carried where the base type is declared. An email-push
 * response derives from it.
 */
using System;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.ServiceModel;

namespace tordenia.os.CATone.Invoice.Prisavik
{
    /// <summary>
    /// Each ServiceKnownType lets a service contract that declares the base type carry that
    /// subtype.
    /// </summary>
    [DataContract]
    [ServiceKnownType(typeof(PrisavikEInvoiceOpenResponse))]
    [ServiceKnownType(typeof(PrisavikEInvoiceQueryResponse))]
    [ServiceKnownType(typeof(PrisavikEInvoiceFileGetResponse))]
    [ServiceKnownType(typeof(PrisavikAccessToken))]
    [Serializable()]
    public class PrisavikResponse
    {
        /// <summary>
        /// 调用结果，成功则返回0
        /// </summary>
        [DataMember(Name = "result", IsRequired = false)]
        public string ErrCode { get; set; }
        /// <summary>
        /// 调用结果描述，调用失败才存在
        /// </summary>
        [DataMember(Name = "msg", EmitDefaultValue = false)]
        public string ErrMsg { get; set; }

        /// <summary>
        /// 处理结果代码，成功则返回0
        /// </summary>
        [DataMember(Name = "code", IsRequired = false)]
        public string Code { get; set; }

        public PrisavikResponse()
        { }

        /// <summary>
        /// Sets only the call result and message; Code is left null.
        /// </summary>
        public PrisavikResponse(string errCode, string errMsg)
        {
            this.ErrCode = errCode;
            this.ErrMsg = errMsg;
        }
    }

    /// <summary>
    /// Declares no members of its own, so it serializes only the inherited result, msg and code.
    /// </summary>
    [DataContract]
    public class PrisavikEInvoiceEmailPushResponse : PrisavikResponse
    {
        public PrisavikEInvoiceEmailPushResponse() { }
    }

}
