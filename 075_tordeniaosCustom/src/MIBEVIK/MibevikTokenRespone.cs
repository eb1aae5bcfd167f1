/*
 * Data contract for a token reply that maps the JSON names resultCode, message, token and timeOut.
 * The two-argument constructor sets only the code and message, leaving Token null and TimeOut 0.
 */
using System.Runtime.Serialization;

namespace tordenia.os.Custom.MIBEVIK
{
    [DataContract]
    public class MibevikTokenRespone
    {
        [DataMember(Name = "resultCode")]
        public int ResultCode { get; set; }

        [DataMember(Name = "message")]
        public string Message { get; set; }

        [DataMember(Name = "token")]
        public string Token { get; set; }

        [DataMember(Name = "timeOut")]
        public int TimeOut { get; set; }


        public MibevikTokenRespone()
        {

        }

        public MibevikTokenRespone(int resultCode, string message)
        {
            ResultCode = resultCode;
            Message = message;
        }
    }
}
