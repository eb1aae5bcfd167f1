/*
 * Builds dictionary entry objects, each carrying a CategoryID, from a data reader's current row or
 * from a DataRow. Both constructors copy twelve columns into private fields with direct casts, in
 * the same order. The virtual properties simply read and write those fields. Nothing is converted
 * or defaulted: a NULL, missing or mistyped column throws while the object is being built, so no
 * partly loaded entry is returned.
 */
using System;
using System.Data;

namespace TordeNia.CardSystem.Role.Entity
{
   
    [Serializable]
    public class Pub_Dict_Info
    {
        #region Model
        private int _autoid;
        private int _categoryid;
        private string _code;
        private string _fullname;
        private string _pingying;
        private string _wubi;
        private string _inputcode;
        private string _remark;
        private int _ordernum;
        private bool _isenable;
        private DateTime _CreateTime;
        private int _operid;
        #region Construct

        public Pub_Dict_Info()
        {
        }

        /// <summary>
        /// The reader must already sit on a row. Unboxing casts need exact types, so an OrderNum
        /// stored as smallint comes back boxed as short and (int) throws InvalidCastException.
        /// </summary>
        public Pub_Dict_Info(IDataReader dr)
        {
            this._autoid = (int)dr["AutoID"];
            this._categoryid = (int)dr["CategoryID"];
            this._code = (string)dr["Code"];
            this._fullname = (string)dr["FullName"];
            // PingYing, WuBi, InputCode and Remark are cast to string the same way. Each of these
            // columns must hold a value, because a NULL in any of them arrives as DBNull and
            // throws.
            this._pingying = (string)dr["PingYing"];
            this._wubi = (string)dr["WuBi"];
            this._inputcode = (string)dr["InputCode"];
            this._remark = (string)dr["Remark"];
            this._ordernum = (int)dr["OrderNum"];
            // IsEnable must arrive as a boxed bool; a text "true" or an int 1 fails this cast.
            this._isenable = (bool)dr["IsEnable"];
            // CreateTime keeps the full DateTime, including milliseconds, because it is unboxed
            // rather than parsed from text.
            this._CreateTime = (DateTime)dr["CreateTime"];
            this._operid = (int)dr["OperID"];
        }

        /// <summary>
        /// Mirrors the reader constructor column for column. If the row's table lacks a column, the
        /// DataRow indexer throws ArgumentException.
        /// </summary>
        public Pub_Dict_Info(DataRow dr)
        {
            this._autoid = (int)dr["AutoID"];
            this._categoryid = (int)dr["CategoryID"];
            this._code = (string)dr["Code"];
            this._fullname = (string)dr["FullName"];
            this._pingying = (string)dr["PingYing"];
            this._wubi = (string)dr["WuBi"];
            this._inputcode = (string)dr["InputCode"];
            this._remark = (string)dr["Remark"];
            this._ordernum = (int)dr["OrderNum"];
            this._isenable = (bool)dr["IsEnable"];
            this._CreateTime = (DateTime)dr["CreateTime"];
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
        /// 类别ID
        /// </summary>
        public virtual int CategoryID
        {
            set { _categoryid = value; }
            get { return _categoryid; }
        }
        /// <summary>
        /// 字典编码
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
        /// 名称拼音
        /// </summary>
        public virtual string PingYing
        {
            set { _pingying = value; }
            get { return _pingying; }
        }
        /// <summary>
        /// 名称五笔
        /// </summary>
        public virtual string WuBi
        {
            set { _wubi = value; }
            get { return _wubi; }
        }
        /// <summary>
        /// 输入码
        /// </summary>
        public virtual string InputCode
        {
            set { _inputcode = value; }
            get { return _inputcode; }
        }
        /// <summary>
        /// 备注
        /// </summary>
        public virtual string Remark
        {
            set { _remark = value; }
            get { return _remark; }
        }
        /// <summary>
        /// 显示顺序
        /// </summary>
        public virtual int OrderNum
        {
            set { _ordernum = value; }
            get { return _ordernum; }
        }
        /// <summary>
        /// 是否启用
        /// </summary>
        public virtual bool IsEnable
        {
            set { _isenable = value; }
            get { return _isenable; }
        }
        /// <summary>
        /// 创建日期
        /// </summary>
        public virtual DateTime CreateTime
        {
            set { _CreateTime = value; }
            get { return _CreateTime; }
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
