/*
 * Upload body for plate-recognition events. A header with mchId, ts and parkingId carries a list
 * of per-event entries.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace tordenia.os.Custom.Landedor.Upload
{
    [DataContract]
    public class CarNoRecognitionRecord
    {
        [DataMember(Name = "mchId")]
        public string mchId { get; set; }
        [DataMember(Name = "ts")]
        public long ts { get; set; }
        [DataMember(Name = "parkingId")]
        public string parkingId { get; set; }
        /// <summary>
        /// list is not initialized here, so a caller must assign it before adding entries.
        /// </summary>
        [DataMember(Name = "list")]
        public List<CarNoRecognitionRecordList> list { get; set; }
    }

    /// <summary>
    /// This entry type has no [DataContract] of its own, unlike the header type, but its property
    /// names already equal their DataMember names.
    /// </summary>
    public class CarNoRecognitionRecordList
    {
        [DataMember(Name = "cameraCarNo")]
        public string cameraCarNo { get; set; }
        [DataMember(Name = "carNo")]
        public string carNo { get; set; }
        /// <summary>
        /// carNoEditType, inoutType and scheduling are plain ints, so they are written as 0 when
        /// left unset.
        /// </summary>
        [DataMember(Name = "carNoEditType")]
        public int carNoEditType { get; set; }
        [DataMember(Name = "inoutType")]
        public int inoutType { get; set; }
        [DataMember(Name = "inoutTime")]
        public long inoutTime { get; set; }
        [DataMember(Name = "laneId")]
        public string laneId { get; set; }
        [DataMember(Name = "picUrl")]
        public string picUrl { get; set; }
        [DataMember(Name = "carNoPicUrl")]
        public string carNoPicUrl { get; set; }
        [DataMember(Name = "scheduling")]
        public int scheduling { get; set; }
        [DataMember(Name = "inoutRecordId")]
        public string inoutRecordId { get; set; }
    }
}
