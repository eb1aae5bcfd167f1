/*
 * Defines two data-contract shapes: ParkRes, with a numeric code and a message, and ResultData, a
 * base type holding an optional nested list of ResultData.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace ALROREN.Pub.TelneVia
{

    /// <summary>
    /// 返回
    /// </summary>
    [DataContract]
    public class ParkRes
    {
        [DataMember(Name = "code")]
        public int Code { get;set; }
        [DataMember(Name = "msg")]
        public virtual string Msg { get; set; }

        public ParkRes() { }
        public ParkRes(int code, string msg)
        {
            Code = code;
            Msg = msg;
        }
    }

    [DataContract]
    public class ResultData
    {
        public ResultData() { }
        /// <summary>
        /// Because EmitDefaultValue is false, the "datas" key is left out when List is null. An
        /// empty list is still written.
        /// </summary>
        [DataMember(Name = "datas", EmitDefaultValue = false)]
        public List<ResultData> List { get; set; }
    }
}
