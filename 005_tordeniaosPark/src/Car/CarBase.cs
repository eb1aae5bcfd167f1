/*
 * Carries one vehicle's data as a data contract: every public property is a [DataMember] over a
 * private field, so the DataContractSerializer writes only these properties, and derived classes
 * such as CarConditionModel inherit all of them. It derives from ResultData and implements
 * ClientSyncCommunicatorRequest, and has no logic or validation; each setter stores what it is
 * given.
 */
using System.Runtime.Serialization;
using tordenia.os.Util;

namespace tordenia.os.Park.Car
{
    [DataContract]
    public class CarBase : ResultData, ClientSyncCommunicatorRequest
    {

        /// <summary>
        /// Unset ints here read as 0 and unset strings as null. With default DataMember settings
        /// these defaults are still emitted, so a receiver cannot tell an unset number from an
        /// explicit 0.
        /// </summary>
        private int syncType;

        [DataMember]
        public int SyncType
        {
            get { return syncType; }
            set { syncType = value; }
        }

        private int syncVersion;

        [DataMember]
        public int SyncVersion
        {
            get { return syncVersion; }
            set { syncVersion = value; }
        }
        private string licensePlate;

        [DataMember]
        public string LicensePlate
        {
            get { return licensePlate; }
            set { licensePlate = value; }
        }

        private string plateColor;

        [DataMember]
        public string PlateColor
        {
            get { return plateColor; }
            set { plateColor = value; }
        }

        /// <summary>
        /// The second plate and its colour sit beside the first pair; nothing here links them to
        /// LicensePlate and PlateColor or checks them against it.
        /// </summary>
        private string licensePlate2;

        [DataMember]
        public string LicensePlate2
        {
            get { return licensePlate2; }
            set { licensePlate2 = value; }
        }

        private string plateColor2;

        [DataMember]
        public string PlateColor2
        {
            get { return plateColor2; }
            set { plateColor2 = value; }
        }

        private int carTypeID;

        [DataMember]
        public int CarTypeID
        {
            get { return carTypeID; }
            set { carTypeID = value; }
        }

        private int brandID;

        [DataMember]
        public int BrandID
        {
            get { return brandID; }
            set { brandID = value; }
        }

        private int colorID;

        [DataMember]
        public int ColorID
        {
            get { return colorID; }
            set { colorID = value; }
        }

        private string cardNo;

        [DataMember]
        public string CardNo
        {
            get { return cardNo; }
            set { cardNo = value; }
        }

        private int groupID;

        [DataMember]
        public int GroupID
        {
            get { return groupID; }
            set { groupID = value; }
        }

        private string carDot;

        [DataMember]
        public string CarDot
        {
            get { return carDot; }
            set { carDot = value; }
        }

        /// <summary>
        /// CarId is last in the source, but the serializer orders one class's members
        /// alphabetically unless Order is set, so source order does not fix wire order.
        /// </summary>
        private int carId;

        [DataMember]
        public int CarId
        {
            get { return carId; }
            set { carId = value; }
        }
    }
}
