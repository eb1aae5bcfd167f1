/*
 * Upload body for stored-value deductions. It uses the same header layout as the recognition
 * upload and carries a list of plate, deducted fee and deduction time entries.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace tordenia.os.Custom.Landedor.Upload
{
    [DataContract]
    public class StoredConsumeRecord
    {
        [DataMember(Name = "mchId")]
        public string mchId { get; set; }
        [DataMember(Name = "ts")]
        public long ts { get; set; }
        [DataMember(Name = "parkingId")]
        public string parkingId { get; set; }
        /// <summary>
        /// list starts null and must be assigned before entries are added.
        /// </summary>
        [DataMember(Name = "list")]
        public List<StoredConsumeRecordList> list { get; set; }
    }

    public class StoredConsumeRecordList
    {
        [DataMember(Name = "carNo")]
        public string carNo { get; set; }
        [DataMember(Name = "deductFee")]
        public int deductFee { get; set; }
        [DataMember(Name = "deductTime")]
        public long deductTime { get; set; }
    }
}
