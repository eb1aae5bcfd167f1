/*
 * Base reply shape for Norvolia calls, mapping ErrCode and ErrMsg to the data-contract names code
 * and msg; because EmitDefaultValue is off, a null msg is left out when serialized.
 */
using tordenia.os.Util;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Runtime.Serialization;

namespace tordenia.os.Custom.Norvolia
{
    #region Base
    [DataContract]
    [Serializable]
    public class NorvoliaResponse
    {
        [DataMember(Name = "code")]
        public string ErrCode { get; set; }

        [DataMember(Name = "msg", EmitDefaultValue = false)]
        public string ErrMsg { get; set; }

        public NorvoliaResponse() { }

        public NorvoliaResponse(string errCode, string errMsg)
        {
            this.ErrCode = errCode;
            this.ErrMsg = errMsg;
        }
    }
    #endregion
}
