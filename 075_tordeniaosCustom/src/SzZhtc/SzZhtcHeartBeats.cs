/*
 * Response contract that adds a data list to the Code and Message inherited from SzZhtcResponse;
 * each entry holds one long serialized as timestamp. The constructor sets only Code and Message,
 * leaving the list null.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

/**
 * 机构心跳
 */

namespace tordenia.os.Custom.SzZhtc
{
    [DataContract]
    public class SzZhtcHeartBeats : SzZhtcResponse
    {
        private List<SzZhtcHeartBeatsData> data;

        [DataMember(Name = "data")]
        public List<SzZhtcHeartBeatsData> Data
        {
            set { data = value; }
            get { return data; }
        }

        public SzZhtcHeartBeats(int code, string msg)
        {
            this.Code = code;
            this.Message = msg;
        }
    }

    [DataContract]
    public class SzZhtcHeartBeatsData
    {
        private long timestamp;

        [DataMember(Name = "timestamp")]
        public long Timestamp
        {
            set { timestamp = value; }
            get { return timestamp; }
        }

        public SzZhtcHeartBeatsData()
        {
        }
    }
}
