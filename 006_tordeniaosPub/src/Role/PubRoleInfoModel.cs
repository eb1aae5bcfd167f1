/*
 * Carries a role's ID, name, enabled flag, remark, creation time and creating operator as a data
 * contract. Every member is serialized and none carries logic.
 */
using System;
using System.Runtime.Serialization;
using tordenia.os.Communicator.Packages;

namespace tordenia.os.Pub.Role
{
    [DataContract]
    public class PubRoleInfoModel
    {
        /// <summary>
        /// Leaves every property at its default: AutoID and OperID are 0, IsEnable is 0 so a new
        /// role starts disabled, strings are null and CreateTime is DateTime.MinValue.
        /// </summary>
        public PubRoleInfoModel()
        {
        }

        /// <summary>
        /// 主键ID
        /// </summary>
        [DataMember]
        public int AutoID
        {
            get;
            set;
        }

        /// <summary>
        /// 全名称
        /// </summary>
        [DataMember]
        public string FullName
        {
            get;
            set;
        }

        /// <summary>
        /// 是否启用 0：停用 1：启用
        /// </summary>
        [DataMember]
        public int IsEnable
        {
            get;
            set;
        }

        /// <summary>
        /// 备注
        /// </summary>
        [DataMember]
        public string Remark
        {
            get;
            set;
        }

        /// <summary>
        /// 创建时间
        /// </summary>
        [DataMember]
        public DateTime CreateTime
        {
            get;
            set;
        }

        /// <summary>
        /// 创建者
        /// </summary>
        [DataMember]
        public int OperID
        {
            get;
            set;
        }
    }
}
