/*
 * Carries one operator record as a data contract, adding password, login, remark and audit fields
 * to what OperatorBase provides, plus a nested UserModel. No member has logic; each property only
 * stores and returns its field, and every added property is marked DataMember, so all of them are
 * written whenever the model is serialized.
 */
#region using...
using System;
using System.Web;
using System.Runtime.Serialization;
using tordenia.os.Pub.User;
#endregion

namespace tordenia.os.Pub.Operator
{
    [DataContractAttribute]
    public class OperatorModel : OperatorBase
    {
        public OperatorModel()
        {

        }

        /// <summary>
        /// Marked DataMember like the rest, so whatever string is stored here is included in the
        /// serialized form.
        /// </summary>
        private string _password;
        [DataMemberAttribute]
        public string Password
        {
            get { return _password; }
            set { _password = value; }
        }

        private DateTime _operDate;
        [DataMemberAttribute]
        public DateTime OperDate
        {
            get { return _operDate; }
            set { _operDate = value; }
        }

        private DateTime _lastLoginTime;
        [DataMemberAttribute]
        public DateTime LastLoginTime
        {
            get { return _lastLoginTime; }
            set { _lastLoginTime = value; }
        }

        private string _remark;
        [DataMemberAttribute]
        public string Remark
        {
            get { return _remark; }
            set { _remark = value; }
        }

        /// <summary>
        /// CreateOperID and UpdateOperID are plain ints; 0 means either unset or an operator id of
        /// 0.
        /// </summary>
        private int _createOperID;
        [DataMemberAttribute]
        public int CreateOperID
        {
            get { return _createOperID; }
            set { _createOperID = value; }
        }

        private DateTime _createDate;
        [DataMemberAttribute]
        public DateTime CreateDate
        {
            get { return _createDate; }
            set { _createDate = value; }
        }

        private int _updateOperID;
        [DataMemberAttribute]
        public int UpdateOperID
        {
            get { return _updateOperID; }
            set { _updateOperID = value; }
        }

        private DateTime _updateDate;
        [DataMemberAttribute]
        public DateTime UpdateDate
        {
            get { return _updateDate; }
            set { _updateDate = value; }
        }

        /// <summary>
        /// UserInfo is null until assigned; when set, the nested UserModel is serialized as part of
        /// this operator.
        /// </summary>
        private UserModel userInfo;
        [DataMemberAttribute]
        public UserModel UserInfo
        {
            get { return userInfo; }
            set { userInfo = value; }
        }
    }
}
