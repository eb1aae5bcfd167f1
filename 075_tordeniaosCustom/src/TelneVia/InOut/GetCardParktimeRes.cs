/*
 * Response holding a result code and message, serialized as "resultCode" and "resultMessage".
 */
using System.Runtime.Serialization;

namespace tordenia.os.Custom.TelneVia.InOut
{
    [DataContract]
    public class GetCardParktimeRes
    {
        /// <summary>
        /// The only constructor takes both values, so code that builds a response must supply them.
        /// </summary>
        public GetCardParktimeRes(string resultCode,string resultMessage)
        {
            ResultCode = resultCode;
            ResultMessage = resultMessage;
        }

        private string _resultCode;

        [DataMember(Name = "resultCode")]
        public string ResultCode
        {
            get { return _resultCode; }
            set { _resultCode = value; }
        }
        private string _resultMessage;
        [DataMember(Name = "resultMessage")]
        public string ResultMessage
        {
            get { return _resultMessage; }
            set { _resultMessage = value; }
        }
    }

}
