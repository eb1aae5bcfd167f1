/*
 * Holds one role plus its resource relations in purview. The default constructor uses fixed
 * defaults, and the IDataReader and DataRow constructors read six columns by direct cast. No
 * constructor loads relations, so purview always starts as a new empty list.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Collections;

namespace TordeNia.CardSystem.Role.Entity
{
    /// <summary>
    /// 角色信息
    /// </summary>
    [Serializable]
    public class Pub_Role_Info
    {
        /// <summary>
        /// A new role starts enabled, with empty name and remark, OperID 0 and the current time as
        /// CreateTime.
        /// </summary>
        public Pub_Role_Info()
        {
            _autoid = 0;
            _fullname = "";
            _isenable = true;
            _remark = "";
            _CreateTime = DateTime.Now;
            _operid = 0;
            //报警服务器通信
            purview = new List<Pub_Role_Resource_Relation>();
        }
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dr"></param>
        public Pub_Role_Info(IDataReader dr)
        {
            // Each cast needs the exact column type. A DBNull in FullName or Remark, or an integer
            // column read as IsEnable, throws InvalidCastException out of the constructor, because
            // nothing is caught.
            _autoid =       (int)dr["AutoID"];
            _fullname =     (string)dr["FullName"];
            _isenable =     (bool)dr["IsEnable"];
            _remark =       (string)dr["Remark"];
            _CreateTime =   (DateTime)dr["CreateTime"];
            _operid =       (int)dr["OperID"];
            //报警服务器通信
            purview = new List<Pub_Role_Resource_Relation>();
        }
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dr"></param>
        public Pub_Role_Info(DataRow dr)
        {
            // The casts and their failure cases match the reader constructor. The row's relations
            // are not read, so purview stays empty after construction.
            _autoid =       (int)dr["AutoID"];
            _fullname =     (string)dr["FullName"];
            _isenable =     (bool)dr["IsEnable"];
            _remark =       (string)dr["Remark"];
            _CreateTime =   (DateTime)dr["CreateTime"];
            _operid =       (int)dr["OperID"];
            //报警服务器通信
            purview = new List<Pub_Role_Resource_Relation>();
        }
        #region 属性
        private int _autoid;
        /// <summary>
        /// AutoID
        /// </summary>
        public virtual int AutoID
        {
            get { return _autoid; }
            set { _autoid = value; }
        }
        private string _fullname;
        /// <summary>
        /// FullName
        /// </summary>
        public virtual string FullName
        {
            get { return _fullname; }
            set { _fullname = value; }
        }
        private bool _isenable;
        /// <summary>
        /// IsEnable
        /// </summary>
        public virtual bool IsEnable
        {
            get { return _isenable; }
            set { _isenable = value; }
        }
        private string _remark;
        /// <summary>
        /// Remark
        /// </summary>
        public virtual string Remark
        {
            get { return _remark; }
            set { _remark = value; }
        }
        private DateTime _CreateTime;
        /// <summary>
        /// CreateTime
        /// </summary>
        public virtual DateTime CreateTime
        {
            get { return _CreateTime; }
            set { _CreateTime = value; }
        }
        private int _operid;
        /// <summary>
        /// OperID
        /// </summary>
        public virtual int OperID
        {
            get { return _operid; }
            set { _operid = value; }
        }
        #endregion
        /// <summary>
        /// 角色权限数据集合
        /// </summary>
        public IList<Pub_Role_Resource_Relation> purview = new List<Pub_Role_Resource_Relation>();
    }
}
