/*
 * Billing reply holding a code, a message, optional bill data and an HTTP status.
 */
using System.Runtime.Serialization;
namespace tordenia.os.Custom.LorvoVia
{
    /// <summary>
    /// 计费接口返回对象
    /// </summary>
    [DataContract]
    public class LorvoViaChargeFeeResponse
    {
        private int _code;
        private string _msg;
        private UcChargeBillDto _data;
        private int _httpStatus;
        public LorvoViaChargeFeeResponse() { }

        /// <summary>
        /// Builds a reply without Data, so a caller can report an outcome from its code, message
        /// and HTTP status alone. Data stays null in that case.
        /// </summary>
        public LorvoViaChargeFeeResponse(int code, string msg, int httpStatus)
        {
            Code = code;
            Msg = msg;
            HttpStatus = httpStatus;
        }
        [DataMember(Name = "code")]
        public int Code { get => _code; set => _code = value; }
        [DataMember(Name = "msg")]
        public string Msg { get => _msg; set => _msg = value; }
        [DataMember(Name = "data")]
        public UcChargeBillDto Data { get => _data; set => _data = value; }
        [DataMember(Name = "httpStatus")]
        public int HttpStatus { get => _httpStatus; set => _httpStatus = value; }
    }
}
