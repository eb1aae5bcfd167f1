/*
 * Data contract for one upgrade log entry, derived from ResultData. It records which program was
 * upgraded, when the upgrade started and ended, its type and status codes, the old and new
 * version, and a remark. All nine properties pass straight through to private fields and are
 * marked [DataMember], so each serializes under its property name. StartTime and EndTime are
 * nullable, so an entry can exist with either time not recorded.
 */
using System;
using System.Runtime.Serialization;

using tordenia.os.Util;

namespace tordenia.os.CATone.Log
{
    [DataContract]
    public class UpgradeLogModel : ResultData
    {
        /// <summary>
        /// Defaults to 0 until it is assigned.
        /// </summary>
        private long _AutoID;
        [DataMember]
        public long AutoID
        {
            get { return this._AutoID; }
            set { this._AutoID = value; }
        }

        private string _ProgramName;
        [DataMember]
        public string ProgramName
        {
            get { return this._ProgramName; }
            set { this._ProgramName = value; }
        }

        private DateTime? _StartTime;
        [DataMember]
        public DateTime? StartTime
        {
            get { return this._StartTime; }
            set { this._StartTime = value; }
        }

        private DateTime? _EndTime;
        [DataMember]
        public DateTime? EndTime
        {
            get { return this._EndTime; }
            set { this._EndTime = value; }
        }

        /// <summary>
        /// UpgradeType and UpgradeStatus are plain integers with no range check, so any int is
        /// accepted.
        /// </summary>
        private int _UpgradeType;
        [DataMember]
        public int UpgradeType
        {
            get { return this._UpgradeType; }
            set { this._UpgradeType = value; }
        }

        private int _UpgradeStatus;
        [DataMember]
        public int UpgradeStatus
        {
            get { return this._UpgradeStatus; }
            set { this._UpgradeStatus = value; }
        }

        private string _OldVersion;
        [DataMember]
        public string OldVersion
        {
            get { return this._OldVersion; }
            set { this._OldVersion = value; }
        }

        private string _NewVersion;
        [DataMember]
        public string NewVersion
        {
            get { return this._NewVersion; }
            set { this._NewVersion = value; }
        }

        private string _Remark;
        [DataMember]
        public string Remark
        {
            get { return this._Remark; }
            set { this._Remark = value; }
        }
    }
}
