/*
 * One access entry or exit record for the data contract, built on CarInBase. It adds a card id,
 * the event time, a direction flag, the user id and name, a mobile number and a gate name. Each
 * property only reads or writes its own backing field, with no checks. So IOFlag can hold any int,
 * and strings stay null until they are assigned.
 */
using tordenia.os.Park.Car;
using System;
using System.Runtime.Serialization;

namespace tordenia.os.CATone.AcssInOut
{
    [DataContract]
    public partial class AcssInOutModel:CarInBase
    {
        private int _cardInId;
        private DateTime _ioDate;
        private int _ioFlag;
        private int _userId;
        private string _userName;
        private string mobile;
        private string gateName;


        [DataMember]
        public int CardInId
        {
            set { this._cardInId = value; }
            get { return this._cardInId; }
        }

        [DataMember]
        public DateTime IODate
        {
            set { this._ioDate = value; }
            get { return this._ioDate; }
        }

        [DataMember]
        public int IOFlag
        {
            set { this._ioFlag = value; }
            get { return this._ioFlag; }
        }


        /// <summary>
        /// IsRequired=false lets a payload leave this member out. UserID then keeps 0, and UserName
        /// or GateName keep null.
        /// </summary>
        [DataMember(IsRequired=false)]
        public int UserID
        {
            set { this._userId = value; }
            get { return this._userId; }
        }


        [DataMember(IsRequired= false)]
        public string UserName
        {
            set { this._userName = value; }
            get { return this._userName; }
        }

       [DataMember]
        public string Mobile
        {
            set { this.mobile = value; }
            get { return this.mobile; }
        }

        [DataMember(IsRequired=false)]
        public string GateName
        {
            get
            {
                return gateName;
            }

            set
            {
                gateName = value;
            }
        }
    }
}
