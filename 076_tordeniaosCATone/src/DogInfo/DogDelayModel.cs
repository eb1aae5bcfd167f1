/*
 * Describes a serializable delay record built on ResultData, holding area, ids, operator, a serial
 * number, a notice mobile, before and after expiry dates, and two optional creation-date bounds.
 * Most values are [DataMember] properties over private fields that are always serialized. The two
 * nullable auto-properties are left out of the output while they are null.
 */
namespace tordenia.os.CATone.DogInfo
{
    using tordenia.os.Util;
    using System;
    using System.Runtime.Serialization;

    [DataContract]
    public class DogDelayModel : ResultData
    {
        /// <summary>
        /// AutoID and DogID are long, while AreaID and CreateOperID are int.
        /// </summary>
        private long _AutoID;
        private int _AreaID;
        private string _AreaName;
        private DateTime _CreateDate;
        private int _CreateOperID;
        private long _DogID;
        private string _HardSerialNumber;
        private string _NoticeMobile;
        private DateTime _PExpiryDateAfter;
        private DateTime _PExpiryDateBefore;

        /// <summary>
        /// With EmitDefaultValue=false, a null value is not written at all, unlike the DateTime
        /// members below, which always emit DateTime.MinValue when unset.
        /// </summary>
        [DataMember(EmitDefaultValue=false)]
        public DateTime? CreateDateEnd { get; set; }

        /// <summary>
        /// This value is kept apart from CreateDate; nothing in this class links the two or checks
        /// that Start is not after End.
        /// </summary>
        [DataMember(EmitDefaultValue=false)]
        public DateTime? CreateDateStart { get; set; }

        [DataMember]
        public int AreaID
        {
            get
            {
                return this._AreaID;
            }
            set
            {
                this._AreaID = value;
            }
        }

        [DataMember]
        public string AreaName
        {
            get
            {
                return this._AreaName;
            }
            set
            {
                this._AreaName = value;
            }
        }

        [DataMember]
        public long AutoID
        {
            get
            {
                return this._AutoID;
            }
            set
            {
                this._AutoID = value;
            }
        }

        /// <summary>
        /// With no Order on any [DataMember], DataContractSerializer writes this class's members in
        /// alphabetical order, not in declaration order.
        /// </summary>
        [DataMember]
        public System.DateTime CreateDate
        {
            get
            {
                return this._CreateDate;
            }
            set
            {
                this._CreateDate = value;
            }
        }

        [DataMember]
        public int CreateOperID
        {
            get
            {
                return this._CreateOperID;
            }
            set
            {
                this._CreateOperID = value;
            }
        }

        [DataMember]
        public long DogID
        {
            get
            {
                return this._DogID;
            }
            set
            {
                this._DogID = value;
            }
        }

        [DataMember]
        public string HardSerialNumber
        {
            get
            {
                return this._HardSerialNumber;
            }
            set
            {
                this._HardSerialNumber = value;
            }
        }

        [DataMember]
        public string NoticeMobile
        {
            get
            {
                return this._NoticeMobile;
            }
            set
            {
                this._NoticeMobile = value;
            }
        }

        /// <summary>
        /// PExpiryDateAfter and PExpiryDateBefore are stored independently, and no ordering between
        /// them is enforced here.
        /// </summary>
        [DataMember]
        public System.DateTime PExpiryDateAfter
        {
            get
            {
                return this._PExpiryDateAfter;
            }
            set
            {
                this._PExpiryDateAfter = value;
            }
        }

        [DataMember]
        public System.DateTime PExpiryDateBefore
        {
            get
            {
                return this._PExpiryDateBefore;
            }
            set
            {
                this._PExpiryDateBefore = value;
            }
        }
    }
}
