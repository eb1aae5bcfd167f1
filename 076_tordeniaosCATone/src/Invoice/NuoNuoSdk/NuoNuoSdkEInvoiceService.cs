/*
 * Data contract for a query reply: a code, its description and an array of result records. The
 * empty constructor leaves Result null, so callers must check it before indexing.
 */
using System.Runtime.Serialization;
using tordenia.os.Util;

namespace tordenia.os.CATone.Invoice.NuoNuoSdk
{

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
