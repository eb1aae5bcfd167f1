using System;
using System.Web;
using System.Runtime.Serialization;

namespace tordenia.os.Pub.Card
{
    /// <summary>
    /// Card search filter; inherits CardBase fields and adds ranges and multi-value lists.
    /// </summary>
    [DataContractAttribute]
    public class CardConditionModel:CardBase
    {
        public CardConditionModel()
        {
        }

        #region Property 

        /// <summary>
        /// Several IDs packed into one string; the separator is decided by whoever parses it, not
        /// here.
        /// </summary>
        private string _CardMaterialIDs;
        [DataMemberAttribute]
        public string CardMaterialIDs
        {
            get { return _CardMaterialIDs; }
            set { _CardMaterialIDs = value; }
        }

        private string _CardTypeIDs;
        [DataMemberAttribute]
        public string CardTypeIDs
        {
            get { return _CardTypeIDs; }
            set { _CardTypeIDs = value; }
        }

        /// <summary>
        /// Range bounds are non-nullable, so an unset bound arrives as DateTime.MinValue and
        /// consumers must treat that as "no bound".
        /// </summary>
        private DateTime _IssueDateStart;
        [DataMemberAttribute]
        public DateTime IssueDateStart
        {
            get { return _IssueDateStart; }
            set { _IssueDateStart = value; }
        }

        private DateTime _IssueDateEnd;
        [DataMemberAttribute]
        public DateTime IssueDateEnd
        {
            get { return _IssueDateEnd; }
            set { _IssueDateEnd = value; }
        }

        private DateTime _StartDateStart;
        [DataMemberAttribute]
        public DateTime StartDateStart
        {
            get { return _StartDateStart; }
            set { _StartDateStart = value; }
        }

        private DateTime _StartDateEnd;
        [DataMemberAttribute]
        public DateTime StartDateEnd
        {
            get { return _StartDateEnd; }
            set { _StartDateEnd = value; }
        }

        private DateTime _ExpiryDateStart;
        [DataMemberAttribute]
        public DateTime ExpiryDateStart
        {
            get { return _ExpiryDateStart; }
            set { _ExpiryDateStart = value; }
        }

        private DateTime _ExpiryDateEnd;
        [DataMemberAttribute]
        public DateTime ExpiryDateEnd
        {
            get { return _ExpiryDateEnd; }
            set { _ExpiryDateEnd = value; }
        }

        /// <summary>
        /// Multiple statuses in one string, in the same packed form as the ID lists.
        /// </summary>
        private string _Statuses;
        [DataMemberAttribute]
        public string Statuses
        {
            get { return _Statuses; }
            set { _Statuses = value; }
        }

        private DateTime _UpdateDateStart;
        [DataMemberAttribute]
        public DateTime UpdateDateStart
        {
            get { return _UpdateDateStart; }
            set { _UpdateDateStart = value; }
        }

        private DateTime _UpdateDateEnd;
        [DataMemberAttribute]
        public DateTime UpdateDateEnd
        {
            get { return _UpdateDateEnd; }
            set { _UpdateDateEnd = value; }
        }

        /// <summary>
        /// Null means no upload-status filter.
        /// </summary>
        private int? _UploadStatus;
        [DataMemberAttribute]
        public int? UploadStatus
        {
            get { return _UploadStatus; }
            set { _UploadStatus = value; }
        }

        /// <summary>
        /// Null leaves the result count unlimited by this filter.
        /// </summary>
        private int? _TopCount;
        [DataMemberAttribute]
        public int? TopCount
        {
            get { return _TopCount; }
            set { _TopCount = value; }
        }
        #endregion
    }
}
