/*
 * Holds one vehicle-exit record as a data contract. It pairs the entry sequence number with the
 * exit one and repeats CarInBase's card, plate and area fields. It declares no base class, so it
 * carries none of ResultData's members.
 */
using System.Runtime.Serialization;
using tordenia.os.Util;


namespace tordenia.os.Park.Car
{
    [DataContract]
    public class CarOutBase
    {
        /// <summary>
        /// InSeqNo and OutSeqNo are separate longs. Nothing here checks that either is set or that
        /// they refer to related records, and an unset one serializes as 0.
        /// </summary>
        private long inSeqNo;

        [DataMember]
        public long InSeqNo
        {
            get { return inSeqNo; }
            set { inSeqNo = value; }
        }

        private long outSeqNo;

        [DataMember]
        public long OutSeqNo
        {
            get { return outSeqNo; }
            set { outSeqNo = value; }
        }

        private string cardNo;

        [DataMember]
        public string CardNo
        {
            get { return cardNo; }
            set { cardNo = value; }
        }

        private string cardTypeItemId;

        [DataMember]
        public string CardTypeItemId
        {
            get { return cardTypeItemId; }
            set { cardTypeItemId = value; }
        }

        private string cardItemId;

        [DataMember]
        public string CardItemId
        {
            get { return cardItemId; }
            set { cardItemId = value; }
        }

        private int cardMaterialID;

        [DataMember]
        public int CardMaterialID
        {
            get { return cardMaterialID; }
            set { cardMaterialID = value; }
        }

        private string licensePlate;

        [DataMember]
        public string LicensePlate
        {
            get { return licensePlate; }
            set { licensePlate = value; }
        }

        private int areaID;

        [DataMember]
        public int AreaID
        {
            get { return areaID; }
            set { areaID = value; }
        }
    }
}
