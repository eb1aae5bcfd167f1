/*
 * Status and message reply serialized through a data contract as "status" and "message"; the only
 * constructor takes both values.
 */
using System.Runtime.Serialization;

namespace tordenia.os.Custom.ZENVELIO
{
    [DataContract]
    public class WSResult
    {
        public WSResult(int status, string message)
        {
            this.Status = status;
            this.Message = message;
        }

        private int _Status;
        [DataMember(Name = "status")]
        public int Status
        {
            get { return _Status; }
            set { _Status = value; }
        }

        private string _Message;
        [DataMember(Name = "message")]
        public string Message
        {
            get { return _Message; }
            set { _Message = value; }
        }
    }
}
