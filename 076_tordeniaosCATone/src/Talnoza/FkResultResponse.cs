/*
 * Data contracts for a JSON reply. The top level maps the keys msg, code, FkResult_mx and
 * FkResult_Cqmx onto its properties, reading code as a boolean rather than a number. Each list
 * holds detail records of the types declared below.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using tordenia.os.Util;

namespace tordenia.os.CATone.Talnoza
{
    [DataContract]
    public class FkResultResponse : ResultData
    {
        /// <summary>
        /// 接口返回信息
        /// </summary>
        [DataMember(Name = "msg")]
        public string Msg { get; set; }
        /// <summary>
        /// 接口返回代码
        /// </summary>
        [DataMember(Name = "code")]
        public bool Code { get; set; }

        /// <summary>
        /// 返回的明细
        /// </summary>
        [DataMember(Name="FkResult_mx")]
        public List<FkResultResponseData> FkResultMx { get; set; }


        /// <summary>
        /// Filled from the FkResult_Cqmx key; each element carries only a CqName.
        /// </summary>
        [DataMember(Name="FkResult_Cqmx")]
        public List<CqmxDta> FkResultCqmx { get; set; }

        public FkResultResponse()
        {
        }

        /// <summary>
        /// Builds a reply with just a status and a message; both lists stay null.
        /// </summary>
        public FkResultResponse(bool code, string msg)
        {
            this.Msg = msg;
            this.Code = code;
        }
    }

     /// <summary>
     /// Unlike FkResultResponseData, this type does not derive from ResultData.
     /// </summary>
     [DataContract]
    public class CqmxDta
    {
        [DataMember(Name = "CqName")]
        public string  CqName { get; set;}
    }

    [DataContract]
    public class FkResultResponseData : ResultData
    {
        [DataMember(Name="FNumber")]
        public string FNumber { get; set; }

        [DataMember(Name = "FName")]
        public string FName { get; set; }

        [DataMember(Name="DeptName")]
        public string DeptName { get; set; }

        [DataMember(Name="DeptNameAll")]
        public string DeptNameAll { get; set; }
    }
}
