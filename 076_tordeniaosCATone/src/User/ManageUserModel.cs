/*
 * A data contract extending ResultData with an area number, a user number and a user name, each
 * property only wrapping its field.
 */
using System.Runtime.Serialization;
using tordenia.os.Util;

namespace tordenia.os.CATone.User
{
    /// <summary>
    /// Only the three properties declared here are marked [DataMember] in this class; none of them
    /// validates its value.
    /// </summary>
    [DataContract]
    public class ManageUserModel : ResultData
    {
        //分区编号
        private int areaId;
        //用户编号
        private int userId;
        //用户名
        private string userName;

        /// <summary>
        /// 分区编号
        /// </summary>
        [DataMember]
        public int AreaID
        {
            get { return areaId; }
            set { areaId = value; }
        }
        /// <summary>
        /// 用户编号
        /// </summary>
        [DataMember]
        public int UserID
        {
            get { return userId; }
            set { userId = value; }
        }
        /// <summary>
        /// 用户名
        /// </summary>
        [DataMember]
        public string UserName
        {
            get { return userName; }
            set { userName = value; }
        }
    }
}
