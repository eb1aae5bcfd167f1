/*
 * Data contract for a device push-message record. It extends ResultData with a message ID and
 * type, device serial and token, push result and date, a title, body and URL, and a user ID. The
 * last five members carry an explicit IsRequired = false.
 */
using tordenia.os.Util;
using System;
using System.Runtime.Serialization;

namespace tordenia.os.CATone.Msg
{
    [DataContract]
    public class AppleMsgModel : ResultData
    {
        [DataMember]
        public long MsgID { get; set; }

        [DataMember]
        public int MsgType { get; set; }

        [DataMember]
        public string DeviceSN { get; set; }

        [DataMember]
        public int PushResult { get; set; }

        [DataMember]
        public DateTime PushDate { get; set; }

        [DataMember(IsRequired = false)]
        public string Title { get; set; }

        [DataMember(IsRequired = false)]
        public string Body { get; set; }

    [DataMember(IsRequired = false)]
    public string Url { get; set; }

        [DataMember(IsRequired = false)]
        public string DeviceToken { get; set; }

    [DataMember(IsRequired = false)]
    public int UserID { get; set; }
    }
}
