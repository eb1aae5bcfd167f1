/*
 * Adds GUID, connection, data-access type, version, validity and audit fields to the subsystem
 * model. The audit fields are optional data members with EmitDefaultValue false. How each field is
 * written follows from the SQL statements: some are set by the database or never written by insert
 * or update.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using tordenia.os.Util;

namespace tordenia.os.CATone.SubSystemInfo
{
    [Serializable()]
    public partial class SubSystemInfoModel : ResultData
    {
        /// <summary>
        /// 子系统GUID
        /// </summary>
        [DataMember]
        public String Guid
        {
            get;
            set;
        }

        /// <summary>
        /// 连接方式 
        /// </summary>
        [DataMember]
        public int ConnectMode
        {
            get;
            set;
        }

        /// <summary>
        /// 子系统数据库访问类型（由子系统自己决定）
        /// </summary>
        [DataMember]
        public String DBAccessorType
        {
            // Selected by the list query, but neither the insert nor the update statement writes
            // it.
            get;
            set;
        }

        /// <summary>
        /// 物理类型
        /// </summary>
        [DataMember]
        public int PhysicsType
        {
            get;
            set;
        }

        /// <summary>
        /// 数据版本
        /// </summary>
        [DataMember]
        public String DataVersion
        {
            get;
            set;
        }

        /// <summary>
        /// 软件子版本
        /// </summary>
        [DataMember]
        public String SubVersion
        {
            get;
            set;
        }

        /// <summary>
        /// 有效标志 0：无效；1：有效。
        /// </summary>
        [DataMember]
        public int ValidFlag
        {
            get;
            set;
        }

        /// <summary>
        /// 创建时间
        /// </summary>
        [DataMember]
        public DateTime CreateDateTime
        {
            get;
            set;
        }

        /// <summary>
        /// 更新操作员
        /// </summary>
        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public int UpdateOperID
        {
            get;
            set;
        }

        /// <summary>
        /// 更新时间
        /// </summary>
        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public DateTime UpdateDatetime
        {
            get;
            set;
        }

        /// <summary>
        /// 审核操作员
        /// </summary>
        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public int CheckOperID
        {
            get;
            set;
        }

        /// <summary>
        /// 审核时间
        /// </summary>
        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public DateTime CheckDateTime
        {
            get;
            set;
        }

        /// <summary>
        /// 扩展字段
        /// </summary>
        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public String Extend
        {
            get;
            set;
        }
    }
}
