/*
 * A load request whose constructor stamps Timestamp via MibevikUtil.CreateTimestamp from the
 * current local time to milliseconds; DataItems serializes as dataItems.
 */
using System;
using System.Runtime.Serialization;

namespace tordenia.os.Custom.MIBEVIK
{
    [DataContract]
    public class MibevikLoadRequest : MibevikRequest
    {
        public MibevikLoadRequest()
        {
            this.Timestamp = MibevikUtil.CreateTimestamp(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss fff"));
        }

        [DataMember(Name = "dataItems")]
        public LoadData DataItems { get; set; }
    }
}
