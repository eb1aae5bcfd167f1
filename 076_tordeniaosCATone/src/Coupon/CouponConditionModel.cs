/*
 * Extends CouponIssueResult with extra serializable conditions: an id string, two Begin/End time
 * pairs and a usage count. Each is a [DataMember] property over a private field, so it is
 * serialized alongside the inherited members, and none of the setters validate anything.
 */
namespace tordenia.os.CATone.Coupon
{
    using tordenia.os.Park.Coupon;
    using System;
    using System.Runtime.Serialization;

    [DataContract]
    public class CouponConditionModel : CouponIssueResult
    {
        /// <summary>
        /// AutoIDs is one string rather than a collection. This class neither splits nor checks it,
        /// so any format is up to the code that reads it.
        /// </summary>
        private string _AutoIDs;
        /// <summary>
        /// Each Begin/End pair is two independent DateTime values, and nothing here checks that
        /// Begin comes before End. An unset bound stays DateTime.MinValue and is serialized as that
        /// value rather than being left out.
        /// </summary>
        private System.DateTime _ExpiryDateBegin;
        private System.DateTime _ExpiryDateEnd;
        private System.DateTime _PrintTimeBegin;
        private System.DateTime _PrintTimeEnd;
        /// <summary>
        /// UsageCount is a plain int with no bound enforced; its default is 0.
        /// </summary>
        private int _UsageCount;

        [DataMember]
        public string AutoIDs
        {
            get
            {
                return this._AutoIDs;
            }
            set
            {
                this._AutoIDs = value;
            }
        }

        [DataMember]
        public System.DateTime ExpiryDateBegin
        {
            get
            {
                return this._ExpiryDateBegin;
            }
            set
            {
                this._ExpiryDateBegin = value;
            }
        }

        [DataMember]
        public System.DateTime ExpiryDateEnd
        {
            get
            {
                return this._ExpiryDateEnd;
            }
            set
            {
                this._ExpiryDateEnd = value;
            }
        }

        [DataMember]
        public System.DateTime PrintTimeBegin
        {
            get
            {
                return this._PrintTimeBegin;
            }
            set
            {
                this._PrintTimeBegin = value;
            }
        }

        [DataMember]
        public System.DateTime PrintTimeEnd
        {
            get
            {
                return this._PrintTimeEnd;
            }
            set
            {
                this._PrintTimeEnd = value;
            }
        }

        [DataMember]
        public int UsageCount
        {
            get
            {
                return this._UsageCount;
            }
            set
            {
                this._UsageCount = value;
            }
        }
    }
}
