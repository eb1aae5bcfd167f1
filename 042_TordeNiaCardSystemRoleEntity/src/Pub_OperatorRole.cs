/*
 * Links one operator to one role, read from an IDataReader or a DataRow.
 */
using System;
using System.Data;

namespace TordeNia.CardSystem.Role.Entity
{
    /// <summary>
    /// 操作员拥有的角色
    /// </summary>
    [Serializable]
    public class Pub_OperatorRole
    {
        public Pub_OperatorRole()
        {
        }
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dr"></param>
        public Pub_OperatorRole(IDataReader dr)
        {
            // Unboxing needs an exact Int32 value. A DBNull, or a bigint or smallint column,
            // throws InvalidCastException, and nothing here catches it.
            _operid =   (int)dr["OperID"];
            _roleid =   (int)dr["RoleID"];
        }
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dr"></param>
        public Pub_OperatorRole(DataRow dr)
        {
            // Same unboxing rule as the reader constructor.
            _operid =   (int)dr["OperID"];
            _roleid =   (int)dr["RoleID"];
        }
        #region 属性
        private int _operid;
        /// <summary>
        /// OperID
        /// </summary>
        public virtual int OperID
        {
            get { return _operid; }
            set { _operid = value; }
        }
        private int _roleid;
        /// <summary>
        /// RoleID
        /// </summary>
        public virtual int RoleID
        {
            get { return _roleid; }
            set { _roleid = value; }
        }
        #endregion
    }
}
