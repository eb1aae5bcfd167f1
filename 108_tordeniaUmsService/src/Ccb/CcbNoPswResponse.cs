/*
 * Base type for the no-password responses, carrying the trace id, error code, message and
 * signature under upper-case DataMember names. The KnownType entries let DataContract
 * serialization handle the two derived responses where this base type is declared.
 */
using System;
using System.Runtime.Serialization;

namespace tordenia.UmsService.Ccb
{
    [Serializable]
    [DataContract]
    [KnownType(typeof(CcbNoPswPreQueryResponse))]
    [KnownType(typeof(CcbNoPswPayResponse))]
    public class CcbNoPswResponse
    {
        private string _traceId;
        private string _errCode;
        private string _errMsg;
        private string _sign;

        [DataMember(Name = "TRACEID")]
        public string TraceId { get => _traceId; set => _traceId = value; }

        [DataMember(Name = "ERRORCODE")]
        public string ErrCode { get => _errCode; set => _errCode = value; }

        [DataMember(Name = "ERRORMSG")]
        public string ErrMsg { get => _errMsg; set => _errMsg = value; }

        [DataMember(Name = "SIGN")]
        public string Sign { get => _sign; set => _sign = value; }

        /// <summary>
        /// Leaves every field null. CcbNoPswPayResponse.From starts from this constructor and fills
        /// the fields itself.
        /// </summary>
        public CcbNoPswResponse()
        {
        }

        /// <summary>
        /// Sets only the error code and message, leaving TraceId and Sign null.
        /// </summary>
        public CcbNoPswResponse(string errCode, string errMsg)
        {
            this.ErrCode = errCode;
            this.ErrMsg = errMsg;
        }
    }
}
