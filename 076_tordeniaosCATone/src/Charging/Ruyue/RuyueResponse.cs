/*
 * Generic Ruyue response envelope with a code, a message and a typed data payload. On
 * serialization, "msg" is omitted when it is null because EmitDefaultValue is false.
 */
using System;
using System.Runtime.Serialization;

namespace tordenia.os.CATone.Charging.Ruyue
{
    [Serializable]
    [DataContract]
    public class RuyueResponse<T>
    {
        private int _ErrCode;
        private string _ErrMsg;
        private T _Data; //data

        [DataMember(Name = "code")]
        public int ErrCode
        { 
            get { return _ErrCode; }
            set { _ErrCode = value; }
        }

        [DataMember(Name = "msg",EmitDefaultValue=false)]
        public string ErrMsg
        {
            get { return _ErrMsg; }
            set { _ErrMsg = value; }
        }

        [DataMember(Name = "data")]
        public T Data
        {
            get { return _Data; }
            set { _Data = value; }
        }



        public RuyueResponse()
        {
        }

        /// <summary>
        /// Builds an error-only response; Data keeps the default value of T.
        /// </summary>
        public RuyueResponse(int errCode, string errMsg)
        {
            this.ErrCode = errCode;
            this.ErrMsg = errMsg;
        }

    }

}
