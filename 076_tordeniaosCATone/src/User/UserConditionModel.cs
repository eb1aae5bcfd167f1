/*
 * Carries user search conditions as a DataContract on top of UserBase: a set of statuses held as
 * one string, a single int status to exclude, an optional department number and the requesting
 * user's ID.
 */
using System.Runtime.Serialization;

namespace tordenia.os.CATone.User
{
    [DataContract()]
    public class UserConditionModel : UserBase
    {
        private string _Statuses;
        /// <summary>
        /// 所要查找的状态
        /// </summary>
        [DataMember()]
        public string Statuses
        {
            get { return _Statuses; }
            set { _Statuses = value; }
        }

        /// <summary>
        /// ExcludedStatus is a plain int, so an unset value arrives as 0 and cannot be told apart
        /// from an explicit 0.
        /// </summary>
        private int _ExcludedStatus;
        /// <summary>
        /// 要剔除的特殊状态
        /// </summary>
        [DataMember()]
        public int ExcludedStatus
        {
            get { return _ExcludedStatus; }
            set { _ExcludedStatus = value; }
        }

        private string _DeptNo;
        [DataMember(IsRequired = false)]
        public string DeptNo
        {
            get { return _DeptNo; }
            set { _DeptNo = value; }
        }

        private int _RequestUserID;
        /// <summary>
        /// 发起请求的用户ID
        /// </summary>
        [DataMember()]
        public int RequestUserID
        {
            get { return _RequestUserID; }
            set { _RequestUserID = value; }
        }
    }
}
