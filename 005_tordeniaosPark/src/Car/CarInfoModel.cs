/*
 * Full record of one car as a data contract: two plates with colours, type, brand, colour, card,
 * group, description, a photo, an upload flag and two operator-and-time pairs. Unlike CarBase it
 * has no base class, and most numeric and date members are nullable, so an absent value is carried
 * as null instead of 0 or DateTime.MinValue. Each property only wraps its private field.
 */
using System;
using System.Runtime.Serialization;

namespace tordenia.os.Park.Car
{ 
    /// <summary>
    /// CarInfoDao 数据实体模型
    /// </summary>
    [DataContract]
    public class CarInfoModel 
    {
        #region 属性
        private int carID;

        [DataMember]
        public int CarID
        {
            get { return carID; }
            set { carID = value; }
        }

        private string licensePlateNo;

        [DataMember]
        public string LicensePlateNo
        {
            get { return licensePlateNo; }
            set { licensePlateNo = value; }
        }

        private string licensePlateNo2;

        [DataMember]
        public string LicensePlateNo2
        {
            get { return licensePlateNo2; }
            set { licensePlateNo2 = value; }
        }

        private int? carType;

        [DataMember]
        public int? CarType
        {
            get { return carType; }
            set { carType = value; }
        }

        private int? brandID;

        [DataMember]
        public int? BrandID
        {
            get { return brandID; }
            set { brandID = value; }
        }

        private int? colorID;

        [DataMember]
        public int? ColorID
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

        private int? groupID;

        [DataMember]
        public int? GroupID
        {
            get { return groupID; }
            set { groupID = value; }
        }

        private string description;

        [DataMember]
        public string Description
        {
            get { return description; }
            set { description = value; }
        }

        /// <summary>
        /// Photo holds a reference to the caller's array, and the getter and setter neither copy
        /// nor check it. A change made through either reference is seen by both, and a null photo
        /// stays null.
        /// </summary>
        private byte[] photo;

        [DataMember]
        public byte[] Photo
        {
            get { return photo; }
            set { photo = value; }
        }

        /// <summary>
        /// The serialized member name is the property name uploaded, in lowercase, not
        /// uploadedFlag, because DataMember sets no Name. Renaming the property therefore changes
        /// the wire contract. It is a plain int, so an unset flag reads as 0.
        /// </summary>
        private int uploadedFlag;

        [DataMember]
        public int uploaded
        {
            get { return uploadedFlag; }
            set { uploadedFlag = value; }
        }

        /// <summary>
        /// COperID/CDateTime and LMOperID/LMDateTime form two operator-and-time pairs; nothing here
        /// fills them or keeps them consistent.
        /// </summary>
        private int? cOperID;

        [DataMember]
        public int? COperID
        {
            get { return cOperID; }
            set { cOperID = value; }
        }

        private DateTime? cDateTime;

        [DataMember]
        public DateTime? CDateTime
        {
            get { return cDateTime; }
            set { cDateTime = value; }
        }

        private int? lmOperID;

        [DataMember]
        public int? LMOperID
        {
            get { return lmOperID; }
            set { lmOperID = value; }
        }

        private DateTime? lmDateTime;

        [DataMember]
        public DateTime? LMDateTime
        {
            get { return lmDateTime; }
            set { lmDateTime = value; }
        }

        private string carDot;

        [DataMember]
        public string CarDot
        {
            get { return carDot; }
            set { carDot = value; }
        }

        private string plateColor;

        [DataMember]
        public string PlateColor
        {
            get { return plateColor; }
            set { plateColor = value; }
        }

        private string plateColor2;

        [DataMember]
        public string PlateColor2
        {
            get { return plateColor2; }
            set { plateColor2 = value; }
        }
        #endregion
    }
}
