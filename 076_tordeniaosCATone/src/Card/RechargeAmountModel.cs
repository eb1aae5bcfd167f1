/*
 * Describes a serializable recharge record on top of ResultData: an area, an id, an integer charge
 * amount and a creation time, each a [DataMember] property over a private field with no checks.
 */
namespace tordenia.os.CATone.Card
{
    using tordenia.os.Util;
    using System;
    using System.Runtime.Serialization;

    [DataContract]
    public class RechargeAmountModel : ResultData
    {
        private int _AreaID;
        private int _AutoId;
        /// <summary>
        /// ChargeAmount is an int, so it holds whole units only; zero and negative values are
        /// accepted because no range is enforced here.
        /// </summary>
        private int _ChargeAmount;
        /// <summary>
        /// CreateDate stays DateTime.MinValue if it is never set, and that value is still
        /// serialized.
        /// </summary>
        private System.DateTime _CreateDate;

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
        public int AutoId
        {
            get
            {
                return this._AutoId;
            }
            set
            {
                this._AutoId = value;
            }
        }

        [DataMember]
        public int ChargeAmount
        {
            get
            {
                return this._ChargeAmount;
            }
            set
            {
                this._ChargeAmount = value;
            }
        }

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
    }
}
