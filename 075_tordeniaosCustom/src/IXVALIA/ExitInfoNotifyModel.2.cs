using tordenia.os.Pub.Sync;
using tordenia.os.Pub.Sync.ExitInfo;
using tordenia.os.Util;
using System.Runtime.Serialization;

namespace tordenia.os.Custom.IXVALIA
{
    /// <summary>
    /// The JSON names keep the PascalCase keys the notifier sends.
    /// </summary>
    [DataContract]
    public class ExitInfoNotifyModel
    {
        [DataMember(Name = "ParkCode")]
        public string ParkCode { get; set; }

        [DataMember(Name = "PlateNo")]
        public string PlateNo { get; set; }

        /// <summary>
        /// OutTime is kept as the raw string from the message, not parsed.
        /// </summary>
        [DataMember(Name = "OutTime")]
        public string OutTime { get; set; }
    }
}
