/*
 * Data-contract model of a shake record: the user, shake and device identifiers, creation and
 * update times, and a list of area entries.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

using tordenia.os.Util;

namespace tordenia.os.CATone.Shake
{
    [DataContract]
    public class ShakeModel : ResultData
    {
        private int _userID;
        private int _shakeID;
        private string _deviceSN;
        /// <summary>
        /// Dates left unset stay at DateTime.MinValue.
        /// </summary>
        private DateTime _createDate;
        private DateTime _updateDate;
        private List<ShakeAreaModel> _shakeAreaList;

        [DataMember]
        public int UserID
        {
            get { return _userID; }
            set { _userID = value; }
        }

        [DataMember]
        public int ShakeID
        {
            get { return _shakeID; }
            set { _shakeID = value; }
        }

        [DataMember]
        public string DeviceSN
        {
            get { return _deviceSN; }
            set { _deviceSN = value; }
        }

        [DataMember]
        public DateTime CreateDate
        {
            get { return _createDate; }
            set { _createDate = value; }
        }

        [DataMember]
        public DateTime UpdateDate
        {
            get { return _updateDate; }
            set { _updateDate = value; }
        }

        /// <summary>
        /// Not initialized in this class, so the list is null until it is assigned or deserialized.
        /// </summary>
        [DataMember]
        public List<ShakeAreaModel> ShakeAreaList
        {
            get { return _shakeAreaList; }
            set { _shakeAreaList = value; }
        }
    }
}
