/*
 * Defines the common response envelope for the e-invoice service: result code and message, message
 * ID, source, type, timestamp, pass-through reserve and signature. EmitDefaultValue = false keeps
 * members at their default, null for these strings, out of the serialized output. The callback
 * response adds only constructors, so its serialized form has the same members as the base.
 */
using tordenia.os.Park.Invoice;
using System;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace tordenia.os.CATone.Invoice.Ums
{
    #region 通用回执信息
    /// <summary>
    /// ServiceKnownType lists the query, file-get and open responses, so these derived types can
    /// travel where the base type is declared in a service contract.
    /// </summary>
    [Serializable]
    [DataContract]
    [ServiceKnownType(typeof(UmsEInvoiceQueryResponse))]
    [ServiceKnownType(typeof(UmsEInvoiceFileGetResponse))]
    [ServiceKnownType(typeof(UmsEInvoiceOpenResponse))]
    public class UmsEInvoiceResponse
    {
        [DataMember(Name = "resultCode", EmitDefaultValue = false)]
        public string ErrCode { get; set; }
        [DataMember(Name = "resultMsg", EmitDefaultValue = false)]
        public string ErrMsg { get; set; }

        /// <summary>
        /// 响应报文编码，同请求报文
        /// </summary>
        [DataMember(Name = "msgId", EmitDefaultValue = false)]
        public string MsgId { get; set; }
        /// <summary>
        /// 响应报文来源，同请求报文
        /// </summary>
        [DataMember(Name = "msgSrc", EmitDefaultValue = false)]
        public string MsgSrc { get; set; }
        /// <summary>
        /// 响应报文类型，同请求报文
        /// </summary>
        [DataMember(Name = "msgType", EmitDefaultValue = false)]
        public string MsgType { get; set; }
        /// <summary>
        /// 响应报文时间戳,格式：yyyy-MM-dd HH:mm:ss.sss
        /// </summary>
        [DataMember(Name = "responseTimestamp", EmitDefaultValue = false)]
        public string ResponseTimeStamp { get; set; }

        /// <summary>
        /// 原路返回的字段，响应报文会原封不动返回该字段，以支持商户传递自定义信息
        /// </summary>
        [DataMember(Name = "srcReserve", EmitDefaultValue = false)]
        public string SrcReserve { get; set; }
        /// <summary>
        /// 签名结果
        /// </summary>
        [DataMember(Name = "sign", EmitDefaultValue = false)]
        public string Sign { get; set; }

        public UmsEInvoiceResponse()
        {
        }

        /// <summary>
        /// Sets only code and message, leaving every other member null, so they are omitted when
        /// serialized.
        /// </summary>
        public UmsEInvoiceResponse(string errCode, string errMsg)
        {
            this.ErrCode = errCode;
            this.ErrMsg = errMsg;
        }
    }

    #endregion
    #region 回调接口



    /// <summary>
    /// Adds no members of its own. Its constructors pass straight to the base.
    /// </summary>
    [DataContract]
    public class UmsEInvoiceCallbackResponse : UmsEInvoiceResponse
    {


        public UmsEInvoiceCallbackResponse()
        {
        }

        public UmsEInvoiceCallbackResponse(string errCode, string errMsg)
            : base(errCode, errMsg)
        {
        }

    }
    #endregion

}
