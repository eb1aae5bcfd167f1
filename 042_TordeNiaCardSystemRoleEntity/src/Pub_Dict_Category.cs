/*
 * Builds category objects from a data reader's current row or from a DataRow using direct casts,
 * then exposes each value through a virtual property. Both constructors assign the same ten fields
 * in the same order. Unlike the Hashtable-based entities here, there is no list helper and no
 * error handling. Any NULL, missing or differently typed column throws during construction, so a
 * caller gets either a fully filled object or an exception.
 */
using System;
using System.Data;

namespace TordeNia.CardSystem.Role.Entity
{
    [Serializable]
    public class Pub_Dict_Category
    {
        #region Model
        private int _autoid;
        private string _code;
        private string _fullname;
        private string _pids;
        private int _pid;
        private bool _isleaf;
        private int _leafdepth;
        private string _Remark;
        private DateTime _createtime;
        private int _operid;
        #region Construct

        public Pub_Dict_Category()
        {
        }

        /// <summary>
        /// The reader must already be on a row. Each (int), (bool) and (DateTime) is an unboxing
        /// cast, so the column must come back as exactly that type. For example, a bigint AutoID
        /// boxed as long throws InvalidCastException.
        /// </summary>
        public Pub_Dict_Category(IDataReader dr)
        {
            this._autoid = (int)dr["AutoID"];
            this._code = (string)dr["Code"];
            this._fullname = (string)dr["FullName"];
            this._pids = (string)dr["PIDS"];
            this._pid = (int)dr["PID"];
            // IsLeaf must arrive as a boxed bool, as a bit column does; an int 0 or 1 fails this
            // cast.
            this._isleaf = (bool)dr["IsLeaf"];
            this._leafdepth = (int)dr["LeafDepth"];
            // A NULL Remark arrives as DBNull, and the string cast throws InvalidCastException, so
            // a row with no remark stored can't be loaded by either constructor.
            this._Remark = (string)dr["Remark"];
            this._createtime = (DateTime)dr["CreateTime"];
            this._operid = (int)dr["OperID"];
        }

        /// <summary>
        /// Makes the same assignments as the reader constructor. A column absent from the row's
        /// table makes the DataRow indexer throw ArgumentException.
        /// </summary>
        public Pub_Dict_Category(DataRow dr)
        {
            this._autoid = (int)dr["AutoID"];
            this._code = (string)dr["Code"];
            this._fullname = (string)dr["FullName"];
            this._pids = (string)dr["PIDS"];
            this._pid = (int)dr["PID"];
            this._isleaf = (bool)dr["IsLeaf"];
            this._leafdepth = (int)dr["LeafDepth"];
            this._Remark = (string)dr["Remark"];
            this._createtime = (DateTime)dr["CreateTime"];
            this._operid = (int)dr["OperID"];
        }
        #endregion
        /// <summary>
        /// 自动编号
        /// </summary>
        public virtual int AutoID
        {
            set { _autoid = value; }
            get { return _autoid; }
        }
        /// <summary>
        /// 编码
        /// </summary>
        public virtual string Code
        {
            set { _code = value; }
            get { return _code; }
        }
        /// <summary>
        /// 名称
        /// </summary>
        public virtual string FullName
        {
            set { _fullname = value; }
            get { return _fullname; }
        }
        /// <summary>
        /// 父ID集合
        /// </summary>
        public virtual string PIDS
        {
            set { _pids = value; }
            get { return _pids; }
        }
        /// <summary>
        /// 父ID
        /// </summary>
        public virtual int PID
        {
            set { _pid = value; }
            get { return _pid; }
        }
        /// <summary>
        /// 是否是叶子
        /// </summary>
        public virtual bool IsLeaf
        {
            set { _isleaf = value; }
            get { return _isleaf; }
        }
        /// <summary>
        /// 叶子深度
        /// </summary>
        public virtual int LeafDepth
        {
            set { _leafdepth = value; }
            get { return _leafdepth; }
        }
        /// <summary>
        /// 备注
        /// </summary>
        public virtual string Remark
        {
            set { _Remark = value; }
            get { return _Remark; }
        }
        /// <summary>
        /// 创建日期
        /// </summary>
        public virtual DateTime CreateTime
        {
            set { _createtime = value; }
            get { return _createtime; }
        }
        /// <summary>
        /// 操作人
        /// </summary>
        public virtual int OperID
        {
            set { _operid = value; }
            get { return _operid; }
        }
        #endregion
    }

}
