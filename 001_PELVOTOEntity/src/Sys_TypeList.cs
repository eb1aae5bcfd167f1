/*
 * Holds one entry of a typed item list: item id, name and value, category, language, lookup codes,
 * order, enabled flag and audit fields. It is loaded from a Hashtable, a data reader row or each
 * row of a DataTable. ConvertEntity parses each of its fifteen fields in a separate try block, so
 * any one column can be absent or malformed without stopping the others.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Collections;

namespace PELVOTO.Entity
{
	/// <summary>
	/// 类型列表
	/// </summary>
	[Serializable]
	public class Sys_TypeList
	{
		private int _langid;
		private string _systype;
		private int _itemid;
		private string _itemname;
		private string _itemvalue;
		private long _autoid;
		private int _categoryid;
		private string _pingying;
		private string _wubi;
		private string _inputcode;
		private string _remark;
		private int _ordernum;
		private bool _isenable;
		private DateTime _createtime;
		private int _operid;

		public Sys_TypeList()
		{ }
		public Sys_TypeList(Hashtable dr)
		{
			ConvertEntity(dr);
		}

		public Sys_TypeList(System.Data.IDataReader dr)
		{
			Hashtable Add = new Hashtable();
			for (int ii = 0; ii < dr.FieldCount; ii++)
			{
				Add.Add(dr.GetName(ii), dr[ii]);
			}
			ConvertEntity(Add);
		}

		public static IList<Sys_TypeList> GetList(DataTable dt)
		{
			IList<Sys_TypeList> list = new List<Sys_TypeList>();
			for (int ii = 0; ii < dt.Rows.Count; ii++)
			{
				Hashtable ht = new Hashtable();
				foreach (DataColumn dr in dt.Columns)
				{
					// DataTable column names are unique, so this Add cannot hit a duplicate key.
					// GetList on an empty table returns an empty list.
					ht.Add(dr.ColumnName, dt.Rows[ii][dr.ColumnName]);
				}

				list.Add(new Sys_TypeList(ht));
			}

			return list;
		}

		public void ConvertEntity(Hashtable dr)
		{
			try
			{
				// Numeric fields parse from text, so a DBNull (text "") leaves 0.
				_langid = Convert.ToInt32(dr["LangID"].ToString());
			}
			catch { }
			try
			{
				// A DBNull in a string column becomes an empty string, while a missing key leaves
				// the field null.
				_systype = dr["SysType"].ToString();
			}
			catch { }
			try
			{
				_itemid = Convert.ToInt32(dr["ItemID"].ToString());
			}
			catch { }
			try
			{
				_itemname = dr["ItemName"].ToString();
			}
			catch { }
			try
			{
				_itemvalue = dr["ItemValue"].ToString();
			}
			catch { }
			try
			{
				// Parsing the text with Convert.ToInt64 accepts int and bigint columns alike. A
				// direct (long) cast would reject the int case.
				_autoid = Convert.ToInt64(dr["AutoID"].ToString());
			}
			catch { }
			try
			{
				_categoryid = Convert.ToInt32(dr["CategoryID"].ToString());
			}
			catch { }
			try
			{
				_pingying = dr["PingYing"].ToString();
			}
			catch { }
			try
			{
				_wubi = dr["WuBi"].ToString();
			}
			catch { }
			try
			{
				_inputcode = dr["InputCode"].ToString();
			}
			catch { }
			try
			{
				_remark = dr["Remark"].ToString();
			}
			catch { }
			try
			{
				// OrderNum falls back to 0 on a null or missing value, so such entries share order
				// 0 with any real zero.
				_ordernum = Convert.ToInt32(dr["OrderNum"].ToString());
			}
			catch { }
			try
			{
				// Convert.ToBoolean on text accepts only "True" or "False", in any letter case. A
				// bit column gives "True" and loads as true, but an integer 1 gives "1", throws,
				// and leaves IsEnable false.
				_isenable = Convert.ToBoolean(dr["IsEnable"].ToString());
			}
			catch { }
			try
			{
				// This round-trips through current-culture text, so the default format drops any
				// milliseconds.
				_createtime = Convert.ToDateTime(dr["CreateTime"].ToString());
			}
			catch { }
			try
			{
				// OperID defaults to 0 when the column is null, missing or non-numeric.
				_operid = Convert.ToInt32(dr["OperID"].ToString());
			}
			catch { }
		}

		public virtual int LangID
		{
			get { return _langid; }
			set { _langid = value; }
		}
		public virtual string SysType
		{
			get { return _systype; }
			set { _systype = value; }
		}
		public virtual int ItemID
		{
			get { return _itemid; }
			set { _itemid = value; }
		}
		public virtual string ItemName
		{
			get { return _itemname; }
			set { _itemname = value; }
		}
		public virtual string ItemValue
		{
			get { return _itemvalue; }
			set { _itemvalue = value; }
		}
		public virtual long AutoID
		{
			get { return _autoid; }
			set { _autoid = value; }
		}
		public virtual int CategoryID
		{
			get { return _categoryid; }
			set { _categoryid = value; }
		}
		public virtual string PingYing
		{
			get { return _pingying; }
			set { _pingying = value; }
		}
		public virtual string WuBi
		{
			get { return _wubi; }
			set { _wubi = value; }
		}
		public virtual string InputCode
		{
			get { return _inputcode; }
			set { _inputcode = value; }
		}
		public virtual string Remark
		{
			get { return _remark; }
			set { _remark = value; }
		}
		public virtual int OrderNum
		{
			get { return _ordernum; }
			set { _ordernum = value; }
		}
		public virtual bool IsEnable
		{
			get { return _isenable; }
			set { _isenable = value; }
		}
		public virtual DateTime CreateTime
		{
			get { return _createtime; }
			set { _createtime = value; }
		}
		public virtual int OperID
		{
			get { return _operid; }
			set { _operid = value; }
		}
	}
}
