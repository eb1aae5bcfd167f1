/*
 * Data contract for one blacklist entry, keyed by plate number. It carries custCode, propertyCode,
 * the reason text, an isAllowEnter flag, optional vehicle attributes and the card's physical
 * number. No DataMember sets a Name, so the serialized names are the lower-camel property names
 * exactly as written.
 */
using System.Runtime.Serialization;

namespace tordenia.os.Park.BlackList
{
    [DataContract]
    public class BlackListModel
    {
        /// <summary>
        /// 车牌号
        /// </summary>
        [DataMember]
        public string carNo { get; set; }

        [DataMember]
        public string custCode { get; set; }

        [DataMember]
        public string propertyCode { get; set; }

        /// <summary>
        /// 备注 黑名单原因
        /// </summary>
        [DataMember]
        public string blackDescription { get; set; }

        [DataMember]
        public int isAllowEnter { get; set; }

        /// <summary>
        /// These attributes are nullable, so an unknown value stays null instead of being sent as
        /// 0.
        /// </summary>
        [DataMember]
        public int? carType { get; set; }

        [DataMember]
        public int? carNoColor { get; set; }

        [DataMember]
        public int? carColor { get; set; }

        [DataMember]
        public int? carMaker { get; set; }

        [DataMember]
        public string carMakerType { get; set; }

        /// <summary>
        /// 卡的物理编号
        /// </summary>
        [DataMember]
        public string certificateId { get; set; }
    }
}
