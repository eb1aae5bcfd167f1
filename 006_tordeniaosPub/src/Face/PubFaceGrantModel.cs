/*
 * Carries one face-access grant for a person: who it is for (UUID, UserID, ModuleType), the
 * validity window (StartTime, with ExpiryTime null meaning no end), and which devices it covers,
 * either all of them via AllGrant, a single GrantID, or a comma-separated GrantStr. The stored
 * members travel through data-contract serialization. GrantIDs is a read-only view computed from
 * GrantStr and GrantID on each read, and it carries no DataMember attribute, so it is not written
 * to the contract.
 */
namespace tordenia.os.Pub.Face
{
    using System.Runtime.Serialization;
    using System;
    using tordenia.os.Util;

    /// <summary>
    /// PubFaceGrantModel impl.
    /// </summary>
    [Serializable]
    [DataContract]
    public class PubFaceGrantModel
    {
        private string _uuid;
        /// <summary>
        /// 个体UUID
        /// </summary>
        [DataMemberAttribute()]
        public string UUID
        {
            get { return this._uuid; }
            set { this._uuid = value; }
        }
        private string _userid;
        /// <summary>
        /// 个体身份ID
        /// </summary>
        [DataMemberAttribute()]
        public string UserID
        {
            get { return this._userid; }
            set { this._userid = value; }
        }
        /// <summary>
        /// Non-nullable, so an unset start time stays DateTime.MinValue, unlike ExpiryTime which
        /// stays null.
        /// </summary>
        private DateTime _starttime;
        /// <summary>
        /// 授权起始时间
        /// </summary>
        [DataMemberAttribute()]
        public DateTime StartTime
        {
            get { return this._starttime; }
            set { this._starttime = value; }
        }
        private DateTime? _expirytime;
        /// <summary>
        /// 授权结束时间
        /// </summary>
        [DataMemberAttribute()]
        public DateTime? ExpiryTime
        {
            get { return this._expirytime; }
            set { this._expirytime = value; }
        }

        private bool _allGrant;
        /// <summary>
        /// 是否全设备授权
        /// </summary>
        [DataMemberAttribute()]
        public bool AllGrant
        {
            get { return this._allGrant; }
            set { this._allGrant = value; }
        }

        private int? _grantid;
        /// <summary>
        /// 授权设备ID
        /// </summary>
        [DataMemberAttribute()]
        public int? GrantID
        {
            get { return this._grantid; }
            set { this._grantid = value; }
        }

        private string _grantStr;
        /// <summary>
        /// 授权设备ID集合
        /// </summary>
        [DataMemberAttribute()]
        public string GrantStr
        {
            get { return this._grantStr; }
            set { this._grantStr = value; }
        }
        /// <summary>
        /// GrantStr takes precedence: when it is non-empty it is split on commas with no trimming
        /// and with empty entries kept, so "3, 7" gives ["3", " 7"] and "3,,7" gives three entries.
        /// GrantID counts only when GrantStr is null or empty, and only if it is positive: GrantID
        /// 5 gives ["5"], while null, 0 or -1 give null. AllGrant is not consulted.
        /// </summary>
        public string[] GrantIDs
        {
            get
            {
                if (string.IsNullOrEmpty(GrantStr))
                {
                    if (GrantID.HasValue && GrantID.Value > 0)
                    {
                        return new string[] { GrantID.Value.ToString() };
                    }
                }
                else
                {
                    return GrantStr.Split(',');
                }
                return null;
            }
        }
        private string _moduletype;
        /// <summary>
        /// 身份类型
        /// </summary>
        [DataMemberAttribute()]
        public string ModuleType
        {
            get { return this._moduletype; }
            set { this._moduletype = value; }
        }
    }
}
