/*
 * Carries filter values for card list queries. On top of the CardBase members, it holds ID and
 * status sets as strings, an issue-date range, a mobile number and an upload status. Every
 * property is a plain get/set over a private field and is marked DataMember inside a DataContract,
 * so all of them take part in data-contract serialization.
 */
using System;
using System.Runtime.Serialization;
using tordenia.os.Pub;
using Newtonsoft.Json;

namespace tordenia.os.Park.Card
{
    [DataContract]
    public class CardConditionModel : CardBase
    {
        private string _cardMaterialIDs;
        private string _parkCardTypeIDs;
        private string _cardGroupTypeIDs;
        private string _statuses;
        private DateTime? _issueDateStart;
        private DateTime? _issueDateEnd;
        private string _mobile;
        private int? _uploadStatus;

        [DataMember]
        public string CardMaterialIDs
        {
            set { _cardMaterialIDs = value; }
            get { return _cardMaterialIDs; }
        }

        /// <summary>
        /// CardBusiness fills this with a single card type's numeric text, as produced by
        /// ToString("D"), together with CardCode from the base class.
        /// </summary>
        [DataMember]
        public string ParkCardTypeIDs
        {
            set { _parkCardTypeIDs = value; }
            get { return _parkCardTypeIDs; }
        }

        [DataMember]
        public string CardGroupTypeIDs
        {
            set { _cardGroupTypeIDs = value; }
            get { return _cardGroupTypeIDs; }
        }

        [DataMember]
        public string Statuses
        {
            set { _statuses = value; }
            get { return _statuses; }
        }

        [DataMember]
        public DateTime? IssueDateStart
        {
            set { _issueDateStart = value; }
            get { return _issueDateStart; }
        }

        [DataMember]
        public DateTime? IssueDateEnd
        {
            set { _issueDateEnd = value; }
            get { return _issueDateEnd; }
        }

        [DataMember]
        public string Mobile
        {
            set { _mobile = value; }
            get { return _mobile; }
        }

        [DataMember]
        public int? UploadStatus
        {
            set { _uploadStatus = value; }
            get { return _uploadStatus; }
        }
    }
}
