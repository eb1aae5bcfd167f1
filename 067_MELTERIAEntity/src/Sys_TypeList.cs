/*
 * Holds one entry of a typed lookup list: LangID, SysType, ItemID and OtherItemID, name and value,
 * category, PingYing, WuBi and InputCode, remark, order, enabled flag, creation time and operator.
 * It is loaded from a Hashtable, from the current IDataReader row, or from each DataTable row via
 * GetList. Every path ends in ConvertEntity, which reads each column inside its own try/catch.
 * Text columns are read with ToString, so a NULL value does not fail the way the string casts in
 * other entities do.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Data;

namespace MELTERIA.Entity
{
    [Serializable]
	public class Sys_TypeList
	{
		private int _langid;
		private string _systype;
		private int _itemid;
		private string _itemname;
		private string _itemvalue;
		/// <summary>
		/// A 64-bit ID, unlike the int fields beside it, read with Convert.ToInt64 so values above
		/// Int32.MaxValue still load.
		/// </summary>
		private Int64 _autoid;
		private int _categoryid;
		private string _pingying;
		private string _wubi;
		private string _inputcode;
		private string _remark;
		private int _ordernum;
		private bool _isenable;
		private DateTime _createtime;
		private int _operid;

		/// <summary>
		/// 构造函数
		/// </summary>
        public Sys_TypeList()
        { }

        /// <summary>
        /// 构造函数
        /// </summary>
        public Sys_TypeList(Hashtable dr)
        {
            ConvertEntity(dr);
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public Sys_TypeList(IDataReader dr)
        {
            // The reader must already be on a row. Duplicate column names in the result make
            // Hashtable.Add throw.
            Hashtable drht = new Hashtable();
            for (int i = 0; i < dr.FieldCount; i++)
            {
                drht.Add(dr.GetName(i), dr[i]);
            }
            ConvertEntity(drht); 
        }

        /// <summary>
        /// 转换列表
        /// </summary>
        public static IList<Sys_TypeList> GetList(System.Data.DataTable dt)
        {
            // One entity per row, in row order. An empty table gives an empty list.
            IList<Sys_TypeList> lt = new List<Sys_TypeList>();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                Hashtable dr = new Hashtable();
                foreach (DataColumn dc in dt.Columns)
                {
                    dr.Add(dc.ColumnName, dt.Rows[i][dc.ColumnName]);
                }
                lt.Add(new Sys_TypeList(dr));
            }
            return lt;
        }

        /// <summary>
        /// 转换对象
        /// </summary>
        public void ConvertEntity(Hashtable dr)
        {
            try { _langid = Convert.ToInt32(dr["LangID"].ToString()); }
            catch { }

            // ToString turns a DBNull column into DBNull's text instead of throwing. A missing key
            // still throws and leaves _systype null.
            try { _systype = dr["SysType"].ToString(); }
            catch { }

            try { _itemid = Convert.ToInt32(dr["ItemID"].ToString()); }
            catch { }

            // Assigned through the property rather than a field. The setter only stores the value,
            // and the backing field is declared further down next to the property.
            try { OtherItemID = dr["OtherItemID"].ToString(); }
            catch { }

            try { _itemname = dr["ItemName"].ToString(); }
            catch { }

            try { _itemvalue = dr["ItemValue"].ToString(); }
            catch { }

            // Example: an AutoID of 3000000000 becomes "3000000000" and fits in Int64, where
            // Convert.ToInt32 would overflow and the catch would leave the field 0.
            try { _autoid = Convert.ToInt64(dr["AutoID"].ToString()); }
            catch { }

            try { _categoryid = Convert.ToInt32(dr["CategoryID"].ToString()); }
            catch { }

            try { _pingying = dr["PingYing"].ToString(); }
            catch { }

            try { _wubi = dr["WuBi"].ToString(); }
            catch { }

            try { _inputcode = dr["InputCode"].ToString(); }
            catch { }

            try { _remark = dr["Remark"].ToString(); }
            catch { }

            try { _ordernum = Convert.ToInt32(dr["OrderNum"].ToString()); }
            catch { }

            // Accepts True/False text only. A numeric 1 gives "1", throws FormatException, and
            // _isenable stays false.
            try { _isenable = Convert.ToBoolean(dr["IsEnable"].ToString()); }
            catch { }

            // Parsed from text in the current culture, so fractional seconds are lost in the round
            // trip. DBNull leaves DateTime.MinValue.
            try { _createtime = Convert.ToDateTime(dr["CreateTime"].ToString()); }
            catch { }

            try { _operid = Convert.ToInt32(dr["OperID"].ToString()); }
            catch { }
        }

     
		/// <summary>
		/// 获取或设置
		/// </summary>
		public virtual int LangID
		{
			get { return _langid; }
			set { _langid=value;}
		}

		/// <summary>
		/// 获取或设置
		/// </summary>
		public virtual string SysType
		{
			get { return _systype; }
			set { _systype=value;}
		}

		/// <summary>
		/// 获取或设置
		/// </summary>
		public virtual int ItemID
		{
			get { return _itemid; }
			set { _itemid=value;}
		}

        /// <summary>
        ///  获取或设置 客户端信息在服务器数据库的编号
        /// </summary>
        private string _otherItemId;

        /// <summary>
        /// Stored as text. ConvertEntity fills it with the ToString of whatever type the column
        /// has.
        /// </summary>
        public virtual string OtherItemID
        {
            get { return this._otherItemId; }
            set { this._otherItemId = value; }
        }

        /// <summary>
        /// 获取或设置
        /// </summary>
        public virtual string ItemName
		{
			get { return _itemname; }
			set { _itemname=value;}
		}

		/// <summary>
		/// 获取或设置
		/// </summary>
		public virtual string ItemValue
		{
			get { return _itemvalue; }
			set { _itemvalue=value;}
		}

		/// <summary>
		/// 获取或设置
		/// </summary>
		public virtual Int64 AutoID
		{
			get { return _autoid; }
			set { _autoid=value;}
		}

		/// <summary>
		/// 获取或设置
		/// </summary>
		public virtual int CategoryID
		{
			get { return _categoryid; }
			set { _categoryid=value;}
		}

		/// <summary>
		/// 获取或设置
		/// </summary>
		public virtual string PingYing
		{
			get { return _pingying; }
			set { _pingying=value;}
		}

		/// <summary>
		/// 获取或设置
		/// </summary>
		public virtual string WuBi
		{
			get { return _wubi; }
			set { _wubi=value;}
		}

		/// <summary>
		/// 获取或设置
		/// </summary>
		public virtual string InputCode
		{
			get { return _inputcode; }
			set { _inputcode=value;}
		}

		/// <summary>
		/// 获取或设置
		/// </summary>
		public virtual string Remark
		{
			get { return _remark; }
			set { _remark=value;}
		}

		/// <summary>
		/// 获取或设置
		/// </summary>
		public virtual int OrderNum
		{
			// 0 when OrderNum was missing or its text was not an integer.
			get { return _ordernum; }
			set { _ordernum=value;}
		}

		/// <summary>
		/// 获取或设置
		/// </summary>
		public virtual bool IsEnable
		{
			// false also results when IsEnable failed to convert.
			get { return _isenable; }
			set { _isenable=value;}
		}

		/// <summary>
		/// 获取或设置
		/// </summary>
		public virtual DateTime CreateTime
		{
			get { return _createtime; }
			set { _createtime=value;}
		}

		/// <summary>
		/// 获取或设置
		/// </summary>
		public virtual int OperID
		{
			get { return _operid; }
			set { _operid=value;}
		}

	}

}
