/*
 * Request body for a Zallelin gate pass, one per vehicle passing a gate, with camelCase wire names
 * set by the DataMember attributes. Only the inline comments state when ImageUrl and OperatorName
 * apply.
 */
using System.Runtime.Serialization;

namespace tordenia.os.Custom.Zallelin
{
    [DataContract]
    public class ZallelinRequest
    {
        [DataMember(Name = "billId")]
        public string BillId { get; set; }

        [DataMember(Name = "carType")]
        public string CarType { get; set; }

        [DataMember(Name = "gateName")]
        public string GateName { get; set; }

        [DataMember(Name = "imageUrl")]
        public string ImageUrl { get; set; } // base64编码 - 进场时有效

        [DataMember(Name = "operatorName")]
        public string OperatorName { get; set; } // 本地模式下必传。

        [DataMember(Name = "parkKey")]
        public string ParkKey { get; set; }

        /// <summary>
        /// A long timestamp; its unit and epoch come from the receiver's format, not from this
        /// class.
        /// </summary>
        [DataMember(Name = "passTime")]
        public long PassTime { get; set; }

        [DataMember(Name = "passType")]
        public int PassType { get; set; }

        [DataMember(Name = "plateNo")]
        public string PlateNo { get; set; }
    }
}
