/*
 * Defines an operator sign-in record and two data contract types built on it. SignOutBase inherits
 * every sign-in member and adds none, so a sign-out carries the same sequence number, terminal,
 * operator number, operator name and card number. SignOutConditionModel adds a sync time, a
 * sign-out date range and an optional arrears flag. Since every class is marked DataContract, the
 * inherited members serialize alongside the new ones.
 */
using System;
using System.Runtime.Serialization;


namespace tordenia.os.Park.Operator
{
    /// <summary>
    /// 操作员签到
    /// </summary>
    [DataContract]
    public class SignInBase
    {
        /// <summary>
        /// The field is named _signin but backs SeqNo, not a sign-in time.
        /// </summary>
        private long _signin;

        [DataMember]
        public long SeqNo
        {
            get { return _signin; }
            set { _signin = value; }
        }

        private string _terminalid;

        [DataMember]
        public string TerminalID
        {
            get { return _terminalid; }
            set { _terminalid = value; }
        }

        private string _operno;

        [DataMember]
        public string OperNo
        {
            get { return _operno; }
            set { _operno = value; }
        }

        private string _opername;

        [DataMember]
        public string OperName
        {
            get { return _opername; }
            set { _opername = value; }
        }

        private string _cardno;

        [DataMember]
        public string CardNo
        {
            get { return _cardno; }
            set { _cardno = value; }
        }
    }

    /// <summary>
    /// 操作员签退
    /// </summary>
    [DataContract]
    public class SignOutBase : SignInBase
    {
    }
    /// <summary>
    /// 操作员签退
    /// </summary>
    [DataContract]
    public class SignOutConditionModel : SignOutBase
    {
        /// <summary>
        /// These DateTime members are not nullable, so an unset one serializes as DateTime.MinValue
        /// rather than being omitted.
        /// </summary>
        private DateTime _synctime;
        [DataMember]
        public DateTime SyncTime
        {
            get { return _synctime; }
            set { _synctime = value; }
        }
        private DateTime _signoutdatestart;
        [DataMember]
        public DateTime SignOutDateStart
        {
            get { return _signoutdatestart; }
            set { _signoutdatestart = value; }
        }
        private DateTime _signoutdateend;
        [DataMember]
        public DateTime SignOutDateEnd
        {
            get { return _signoutdateend; }
            set { _signoutdateend = value; }
        }
        /// <summary>
        /// Being nullable, the flag has three states: true, false, or null when no value was given.
        /// Serialization keeps null distinct from false.
        /// </summary>
        private Boolean? _hasarrears;
        [DataMember]
        public Boolean? HasArrears
        {
            get { return _hasarrears; }
            set { _hasarrears = value; }
        }
    }
}
