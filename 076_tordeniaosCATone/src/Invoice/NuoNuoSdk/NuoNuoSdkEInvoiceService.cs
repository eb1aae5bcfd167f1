using System.Runtime.Serialization;
using tordenia.os.Util;

namespace tordenia.os.CATone.Invoice.NuoNuoSdk
{
    /// <summary>
    /// Result is kept as a raw string, unlike the query response, which parses it into an array.
    /// </summary>
    [DataContract]
    public class NuoNuoSdkSaveInvoiceRedConfirmResponse
    {
        /// <summary>
        /// 返回码，具体返回码请参见《诺诺开放平台API通用返回码》
        /// </summary>
        [DataMember(Name = "code")]
        public string Code { get; set; }
        /// <summary>
        /// 返回码描述
        /// </summary>
        [DataMember(Name = "describe")]
        public string Describe { get; set; }
        /// <summary>
        /// 返回数据
        /// </summary>
        [DataMember(Name = "result")]
        public string Result { get; set; }

        public NuoNuoSdkSaveInvoiceRedConfirmResponse()
        {
        }

        /// <summary>
        /// Fills Describe with the message, so local errors read the same as provider replies.
        /// </summary>
        public NuoNuoSdkSaveInvoiceRedConfirmResponse(string code, string message)
        {
            this.Code = code;
            this.Describe = message;
        }
    }

    /// <summary>
    /// Result is an array of query results; it stays null when the reply omits it.
    /// </summary>
    [DataContract]
    public class NuoNuoSdkQueryResponse
    {
        /// <summary>
        /// 返回码，具体返回码请参见《诺诺开放平台API通用返回码》
        /// </summary>
        [DataMember(Name = "code")]
        public string Code { get; set; }
        /// <summary>
        /// 返回码描述
        /// </summary>
        [DataMember(Name = "describe")]
        public string Describe { get; set; }
        /// <summary>
        /// 返回数据
        /// </summary>
        [DataMember(Name = "result")]
        public NuonuoSdkQueryResultData[] Result { get; set; }

        public NuoNuoSdkQueryResponse()
        {
        }
    }
}
