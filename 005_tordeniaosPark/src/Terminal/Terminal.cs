/*
 * Defines data-contract models for terminals. TerminalModel inherits TerminalBase and adds name,
 * status, start date and description. Every property is marked [DataMember], so
 * DataContractSerializer writes and reads it. Each property is a plain get/set over its own
 * private field, with no checks or conversions.
 */
using System;
using System.Runtime.Serialization;
using tordenia.os.Util;

namespace tordenia.os.Park.Terminal
{
    #region TerminalBase
    /// <summary>
    /// TerminalBase
    /// </summary>
    [DataContract]
    public class TerminalBase 
    {
        /// <summary>
        /// The sync fields mirror the SyncType and SyncVersion columns that the DAO row mappers
        /// read on other models.
        /// </summary>
        private int _SyncType;
        private int _SyncVersion;
        private int _TerminalID;
        private int _TerminalType;
        private string _TerminalModel;

        /// <summary>
        /// [DataMember] has no explicit Name here, so the serialized member name is the property
        /// name.
        /// </summary>
        [DataMember]
        public int SyncType
        {
            get { return this._SyncType; }
            set { this._SyncType = value; }
        }
        [DataMember]
        public int SyncVersion
        {
            get { return this._SyncVersion; }
            set { this._SyncVersion = value; }
        }
        [DataMember]
        public int TerminalID
        {
            get { return this._TerminalID; }
            set { this._TerminalID = value; }
        }
        [DataMember]
        public int TerminalType
        {
            get { return this._TerminalType; }
            set { this._TerminalType = value; }
        }
        [DataMember]
        public string TerminalModel
        {
            get { return this._TerminalModel; }
            set { this._TerminalModel = value; }
        }
    }
    #endregion

    #region TerminalModel
    /// <summary>
    /// TerminalModel
    /// </summary>
    [DataContract]
    public class TerminalModel : TerminalBase
    {
        private string _TerminalName;
        private int _Status;
        /// <summary>
        /// StartDate is a non-nullable DateTime, so a terminal without a start date holds
        /// DateTime.MinValue.
        /// </summary>
        private DateTime _StartDate;
        private string _Description;

        [DataMember]
        public string TerminalName
        {
            get { return this._TerminalName; }
            set { this._TerminalName = value; }
        }
        [DataMember]
        public int Status
        {
            get { return this._Status; }
            set { this._Status = value; }
        }
        [DataMember]
        public DateTime StartDate
        {
            get { return this._StartDate; }
            set { this._StartDate = value; }
        }
        [DataMember]
        public string Description
        {
            get { return this._Description; }
            set { this._Description = value; }
        }
    }
    #endregion
}
