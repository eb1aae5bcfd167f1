using System.Runtime.Serialization;

namespace tordenia.os.Custom.Pelsarex
{
    [DataContract]
    public class PelsarexHeartbeat
    {
        /// <summary>
        /// 接入 id
        /// </summary>
        [DataMember(Name = "accessId")]
        public string AccessId { get; set; }

        /// <summary>
        /// 停车场 id
        /// </summary>
        [DataMember(Name = "park_no")]
        public string ParkNo { get; set; }

        /// <summary>
        /// Both IDs are read from PelsarexConfig at construction, so a heartbeat needs no further
        /// setup.
        /// </summary>
        public PelsarexHeartbeat()
        {
            AccessId = PelsarexConfig.AccessID;
            ParkNo = PelsarexConfig.ParkNo;
        }
    }
}
