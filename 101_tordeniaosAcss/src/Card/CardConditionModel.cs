/*
 * Card search criteria. The class inherits every CardBase member and adds date ranges, multi-value
 * strings, an upload status and a row limit, all as [DataMember] properties so the criteria can be
 * serialized. Each date filter is split into a Start/End pair, for the issue, start, expiry and
 * update dates. The class only carries these values: it checks no bounds and applies no filter
 * itself.
 */
using System;
using System.Runtime.Serialization;

namespace tordenia.os.Acss.Card
{
    /// <summary>
    /// 卡查询条件Model
    /// <para>模块名：卡</para>
    /// </summary>
    [DataContract]
    public class CardConditionModel : CardBase
    {
        /// <summary>
        /// Each ID set is held in one string. This class puts no format on it and does not parse
        /// it.
        /// </summary>
        private string cardMaterialIDs;
        private string cardTypeIDs;
        /// <summary>
        /// DateTime is a value type, so an unset bound reads as DateTime.MinValue, never null. A
        /// caller cannot tell "not set" from an explicit MinValue.
        /// </summary>
        private DateTime issueDateStart;
        private DateTime issueDateEnd;
        private DateTime startDateStart;
        private DateTime startDateEnd;
        private DateTime expiryDateStart;
        private DateTime expiryDateEnd;
        /// <summary>
        /// Statuses is a single string, while CardModel.Status is one int.
        /// </summary>
        private string statuses;
        private DateTime updateDateStart;
        private DateTime updateDateEnd;
        /// <summary>
        /// 上传状态
        /// </summary>
        private int? uploadStatus;
        /// <summary>
        /// TOP值
        /// </summary>
        private int? topCount;

        [DataMember]
        public string CardMaterialIDs
        {
            get { return cardMaterialIDs; }
            set { cardMaterialIDs = value; }
        }
        [DataMember]
        public string CardTypeIDs
        {
            get { return cardTypeIDs; }
            set { cardTypeIDs = value; }
        }
        [DataMember]
        public DateTime IssueDateStart
        {
            get { return issueDateStart; }
            set { issueDateStart = value; }
        }
        [DataMember]
        public DateTime IssueDateEnd
        {
            get { return issueDateEnd; }
            set { issueDateEnd = value; }
        }
        [DataMember]
        public DateTime StartDateStart
        {
            get { return startDateStart; }
            set { startDateStart = value; }
        }
        [DataMember]
        public DateTime StartDateEnd
        {
            get { return startDateEnd; }
            set { startDateEnd = value; }
        }
        [DataMember]
        public DateTime ExpiryDateStart
        {
            get { return expiryDateStart; }
            set { expiryDateStart = value; }
        }
        [DataMember]
        public DateTime ExpiryDateEnd
        {
            get { return expiryDateEnd; }
            set { expiryDateEnd = value; }
        }
        [DataMember]
        public string Statuses
        {
            get { return statuses; }
            set { statuses = value; }
        }
        [DataMember]
        public DateTime UpdateDateStart
        {
            get { return updateDateStart; }
            set { updateDateStart = value; }
        }
        [DataMember]
        public DateTime UpdateDateEnd
        {
            get { return updateDateEnd; }
            set { updateDateEnd = value; }
        }

        /// <summary>
        /// 上传状态
        /// </summary>
        [DataMember]
        public int? UploadStatus
        {
            get { return uploadStatus; }
            set { uploadStatus = value; }
        }

        /// <summary>
        /// TOP值
        /// </summary>
        [DataMember]
        public int? TopCount
        {
            // null and 0 are distinct here: null means no value was given, while 0 is a value that
            // was set.
            get
            {
                return topCount;
            }
            set
            {
                topCount = value;
            }
        }
    }
}
