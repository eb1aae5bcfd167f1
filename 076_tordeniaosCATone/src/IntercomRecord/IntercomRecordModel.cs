/*
 * Extends the intercom request contract with a record id, the id and type of the user who
 * searched, and a heartbeat time. All four are plain field-backed DataMember properties serialized
 * alongside the inherited ones.
 */
namespace tordenia.os.CATone.IntercomRecord
{
    using tordenia.os.Common;
    using tordenia.os.Util;
    using System;
    using System.Runtime.Serialization;
    using System.Runtime.Serialization.Json;

    [DataContract]
    public class IntercomRecordModel : IntercomRequestModel
    {
        private long _recordID;
        private int _searchUserID;
        private UserType _searchUserType;
        private DateTime _heartTime;

        [DataMember]
        public long RecordID
        {
            get
            {
                return this._recordID;
            }
            set
            {
                this._recordID = value;
            }
        }

        [DataMember]
        public int SearchUserID
        {
            get
            {
                return this._searchUserID;
            }
            set
            {
                this._searchUserID = value;
            }
        }

        /// <summary>
        /// Holds the enum value 0 of UserType until it is set.
        /// </summary>
        [DataMember]
        public UserType SearchUserType
        {
            get
            {
                return this._searchUserType;
            }
            set
            {
                this._searchUserType = value;
            }
        }

        /// <summary>
        /// Not nullable, so an unset heartbeat is DateTime.MinValue rather than null.
        /// </summary>
        [DataMember]
        public DateTime HeartTime
        {
            get
            {
                return this._heartTime;
            }
            set
            {
                this._heartTime = value;
            }
        }
    }
}
