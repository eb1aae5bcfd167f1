/*
 * Carries search filters for card queries. Because it derives from CardBase, every card field can
 * also be used as a filter value. On top of those it adds ID-list strings, start and end bounds
 * for four DateTime ranges, a status string, a nullable upload status and a nullable row limit.
 * The class only stores the values. How an empty string, an unset date or a null count is treated
 * is left to whatever consumes the object.
 */
using System;

namespace tordenia.os.Pub.Card
{
    [System.Runtime.Serialization.DataContract]
    public partial class CardConditionModel : CardBase
    {
        /// <summary>
        /// CardMaterialIDs and CardTypeIDs are single strings. Nothing here parses them or defines
        /// a separator.
        /// </summary>
        private string _CardMaterialIDs;
        [System.Runtime.Serialization.DataMember]
        public string CardMaterialIDs
        {
            get { return _CardMaterialIDs; }
            set { _CardMaterialIDs = value; }
        }

        private string _CardTypeIDs;
        [System.Runtime.Serialization.DataMember]
        public string CardTypeIDs
        {
            get { return _CardTypeIDs; }
            set { _CardTypeIDs = value; }
        }

        /// <summary>
        /// The range bounds are non-nullable DateTime values, so an unset bound reads as
        /// DateTime.MinValue. That cannot be told apart from a bound that was deliberately set to
        /// that value.
        /// </summary>
        private DateTime _IssueDateStart;
        [System.Runtime.Serialization.DataMember]
        public DateTime IssueDateStart
        {
            get { return _IssueDateStart; }
            set { _IssueDateStart = value; }
        }

        private DateTime _IssueDateEnd;
        [System.Runtime.Serialization.DataMember]
        public DateTime IssueDateEnd
        {
            get { return _IssueDateEnd; }
            set { _IssueDateEnd = value; }
        }

        private DateTime _StartDateStart;
        [System.Runtime.Serialization.DataMember]
        public DateTime StartDateStart
        {
            get { return _StartDateStart; }
            set { _StartDateStart = value; }
        }

        private DateTime _StartDateEnd;
        [System.Runtime.Serialization.DataMember]
        public DateTime StartDateEnd
        {
            get { return _StartDateEnd; }
            set { _StartDateEnd = value; }
        }

        private DateTime _ExpiryDateStart;
        [System.Runtime.Serialization.DataMember]
        public DateTime ExpiryDateStart
        {
            get { return _ExpiryDateStart; }
            set { _ExpiryDateStart = value; }
        }

        private DateTime _ExpiryDateEnd;
        [System.Runtime.Serialization.DataMember]
        public DateTime ExpiryDateEnd
        {
            get { return _ExpiryDateEnd; }
            set { _ExpiryDateEnd = value; }
        }

        /// <summary>
        /// The backing field is _Status but the property is Statuses. DataContractSerializer takes
        /// the member name from the property, so Statuses is the name written on the wire.
        /// </summary>
        private string _Status;
        [System.Runtime.Serialization.DataMember]
        public string Statuses
        {
            get { return _Status; }
            set { _Status = value; }
        }

        private DateTime _UpdateDateStart;
        [System.Runtime.Serialization.DataMember]
        public DateTime UpdateDateStart
        {
            get { return _UpdateDateStart; }
            set { _UpdateDateStart = value; }
        }

        private DateTime _UpdateDateEnd;
        [System.Runtime.Serialization.DataMember]
        public DateTime UpdateDateEnd
        {
            get { return _UpdateDateEnd; }
            set { _UpdateDateEnd = value; }
        }

        /// <summary>
        /// UploadStatus and TopCount are nullable, so null stays distinct from 0. For example,
        /// TopCount = 0 and TopCount = null are different values.
        /// </summary>
        private int? _UploadStatus;
        [System.Runtime.Serialization.DataMember]
        public int? UploadStatus
        {
            get { return _UploadStatus; }
            set { _UploadStatus = value; }
        }

        private int? _TopCount;
        [System.Runtime.Serialization.DataMember]
        public int? TopCount
        {
            get { return _TopCount; }
            set { _TopCount = value; }
        }
    }
}
