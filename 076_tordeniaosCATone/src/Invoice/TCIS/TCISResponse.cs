/*
 * Base data contract for TCIS responses, with an error code under "code" and a message under
 * "message". The ServiceKnownType attributes let the four listed response types be carried where a
 * TCISResponse is declared.
 */
using tordenia.os.Util;
using System;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace tordenia.os.CATone.Invoice.TCIS
{
    [DataContract]
    [ServiceKnownType(typeof(TCISAccessToken))]
    [ServiceKnownType(typeof(TCISEInvoiceOpenResponse))]
    [ServiceKnownType(typeof(TCISEInvoiceQueryResponse))]
    [ServiceKnownType(typeof(TCISEInvoiceFileGetResponse))]
    [Serializable]
    public class TCISResponse
    {
        private string _ErrCode;
        [DataMember(Name = "code")]
        public string ErrCode
        {
            get { return _ErrCode; }
            set { this._ErrCode = value; }
        }

        private string _ErrMsg;
        /// <summary>
        /// EmitDefaultValue = false leaves "message" out of the serialized output when ErrMsg is
        /// null.
        /// </summary>
        [DataMember(Name = "message", EmitDefaultValue = false)]
        public string ErrMsg
        {
            get { return _ErrMsg; }
            set { this._ErrMsg = value; }
        }

        public TCISResponse()
        {
        }

        public TCISResponse(string errCode, string errMsg)
        {
            this.ErrCode = errCode;
            this.ErrMsg = errMsg;
        }
    }
}
