/*
 * Data contract for a reply with a code and a message, serialized as code and msg. The message is
 * left out when null, while code is always written, even when null.
 */
using System;
using System.Runtime.Serialization;

namespace tordenia.os.Custom.Obverel
{
    [Serializable, DataContract]
    public class ObverelResponse
    {
        public ObverelResponse()
        { }
        /// <summary>
        /// Sets both fields at once, for building a reply in one step.
        /// </summary>
        public ObverelResponse(string errCode, string errMsg)
        {
            ErrCode = errCode;
            ErrMsg = errMsg;
        }

        private string _ErrCode;

        [DataMember(Name = "code")]
        public string ErrCode
        {
            get { return _ErrCode; }
            set
            {
                _ErrCode = value;

            }
        }

        private string _ErrMsg;

        [DataMember(Name = "msg", EmitDefaultValue = false)]
        public string ErrMsg
        {
            get { return _ErrMsg; }
            set
            {
                _ErrMsg = value;

            }
        }


    }
}
