/*
 * Holds one vehicle-entry record as a data contract deriving from ResultData: a long sequence
 * number, card identifiers, plate and area. Each is a serialized property over a private field
 * with no checks.
 */
using tordenia.os.Util;
using System.Runtime.Serialization;
 
namespace tordenia.os.Park.Car
{
    [DataContract]
    public class CarInBase : ResultData
    {

        /// <summary>
        /// SeqNo is a long, unlike the int identifiers beside it, so it can hold values past
        /// int.MaxValue (2,147,483,647).
        /// </summary>
        private long seqNo;

        [DataMember]
        public long SeqNo
        {
            get { return seqNo; }
            set { seqNo = value; }
        }

        private string thirdBusinessId;

        [DataMember]
        public string ThirdBusinessId
        {
            get { return thirdBusinessId; }
            set { thirdBusinessId = value; }
        }

        private string cardNo;

        [DataMember]
        public string CardNo
        {
            get { return cardNo; }
            set { cardNo = value; }
        }

        /// <summary>
        /// CardTypeItemId and CardItemId are strings while CardMaterialID is an int, so when unset
        /// the strings serialize as null and CardMaterialID as 0.
        /// </summary>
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
