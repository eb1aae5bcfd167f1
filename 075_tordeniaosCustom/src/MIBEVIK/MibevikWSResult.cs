/*
 * Data contract for a web-service reply: resultCode, plus a dataItems object carrying itemId, code
 * and message, mapped by the DataMember names.
 */
using System.Runtime.Serialization;
using tordenia.os.Util;

namespace tordenia.os.Custom.MIBEVIK
{
    [DataContract]
    public class MibevikWSResult : ClientSyncCommunicatorResponse
    {
        [DataMember(Name = "resultCode")]
        public int ResultCode { get; set; }

        [DataMember(Name = "dataItems")]
        public ZhcgdataItems DataItems { get; set; }

        [DataContract]
        public class ZhcgdataItems
        {
            [DataMember(Name = "itemId")]
            public string ItemId { get; set; }

            [DataMember(Name = "code")]
            public int Code { get; set; }

            [DataMember(Name = "message")]
            public string Message { get; set; }
        }

        public MibevikWSResult()
        {
        }

        public MibevikWSResult(int resultCode, string message)
        {
            ResultCode = resultCode;
            // Msg is inherited from ClientSyncCommunicatorResponse. This constructor leaves
            // DataItems null.
            Msg = message;
        }
    }
}
