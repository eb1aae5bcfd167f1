/*
 * Represents one entry of a type list, with fifteen fields covering language, type, item ID, name
 * and value, three text codes, ordering, an enable flag and creation data. It loads from a
 * Hashtable, the current IDataReader record or each DataTable row. All three paths end in
 * ConvertEntity, which reads each column by exact name in its own try block. The object can
 * therefore come back partly filled when a column is absent, null or in an unexpected format. The
 * properties are plain stores with no checks.
 */
using System;
using System.Collections;
using System.Data;

namespace ALROREN.AM.Entity
{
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
		{
		}
		/// <summary>
		/// Passing null does not throw; each lookup fails inside its own try block, and the object
		/// keeps all its defaults.
		/// </summary>
		public Sys_TypeList(Hashtable dr)
		{
			this.ConvertEntity(dr);
		}
		public Sys_TypeList(IDataReader dr)
		{
			Hashtable hashtable = new Hashtable();
			for (int i = 0; i < dr.FieldCount; i++)
			{
				hashtable.Add(dr.GetName(i), dr[i]);
			}
			this.ConvertEntity(hashtable);
		}
		public static global::System.Collections.Generic.IList<Sys_TypeList> GetList(DataTable dt)
		{
			global::System.Collections.Generic.IList<Sys_TypeList> list = new global::System.Collections.Generic.List<Sys_TypeList>();
			for (int i = 0; i < dt.Rows.Count; i++)
			{
				Hashtable hashtable = new Hashtable();
				foreach (DataColumn dataColumn in dt.Columns)
				{
					hashtable.Add(dataColumn.ColumnName, dt.Rows[i][dataColumn.ColumnName]);
				}
				list.Add(new Sys_TypeList(hashtable));
			}
			return list;
		}
		public void ConvertEntity(Hashtable dr)
		{
			try
			{
				this._langid = Convert.ToInt32(dr["LangID"].ToString());
			}
			catch
			{
			}
			try
			{
				this._systype = dr["SysType"].ToString();
			}
			catch
			{
			}
			try
			{
				this._itemid = Convert.ToInt32(dr["ItemID"].ToString());
			}
			catch
			{
			}
			try
			{
				this._itemname = dr["ItemName"].ToString();
			}
			catch
			{
			}
			try
			{
				this._itemvalue = dr["ItemValue"].ToString();
			}
			catch
			{
			}
			try
			{
				// AutoID is read as a 64-bit value, so an ID such as 3000000000, which overflows
				// int, still loads here. Text with a decimal point still fails and leaves 0.
				this._autoid = Convert.ToInt64(dr["AutoID"].ToString());
			}
			catch
			{
			}
			try
			{
				this._categoryid = Convert.ToInt32(dr["CategoryID"].ToString());
			}
			catch
			{
			}
			try
			{
				this._pingying = dr["PingYing"].ToString();
			}
			catch
			{
			}
			try
			{
				this._wubi = dr["WuBi"].ToString();
			}
			catch
			{
			}
			try
			{
				this._inputcode = dr["InputCode"].ToString();
			}
			catch
			{
			}
			try
			{
				this._remark = dr["Remark"].ToString();
			}
			catch
			{
			}
			try
			{
				// An OrderNum that is missing or null stays 0 and so cannot be told apart from a
				// stored 0.
				this._ordernum = Convert.ToInt32(dr["OrderNum"].ToString());
			}
			catch
			{
			}
			try
			{
				// Convert.ToBoolean of the text accepts only "True" or "False", in any case. A bit
				// column read as bool gives "True" and works, but an integer 1 gives "1", which
				// throws, and IsEnable stays false.
				this._isenable = Convert.ToBoolean(dr["IsEnable"].ToString());
			}
			catch
			{
			}
			try
			{
				// A missing or null CreateTime leaves DateTime.MinValue on a new object. Because
				// the field is not nullable, that value is the only sign that no time was loaded.
				this._createtime = Convert.ToDateTime(dr["CreateTime"].ToString());
			}
			catch
			{
			}
			try
			{
				this._operid = Convert.ToInt32(dr["OperID"].ToString());
			}
			catch
			{
			}
		}
		public virtual int LangID
		{
			get
			{
				return this._langid;
			}
			set
			{
				this._langid = value;
			}
		}
		public virtual string SysType
		{
			get
			{
				return this._systype;
			}
			set
			{
				this._systype = value;
			}
		}
		public virtual int ItemID
		{
			get
			{
				return this._itemid;
			}
			set
			{
				this._itemid = value;
			}
		}
		public virtual string ItemName
		{
			get
			{
				return this._itemname;
			}
			set
			{
				this._itemname = value;
			}
		}
		public virtual string ItemValue
		{
			get
			{
				return this._itemvalue;
			}
			set
			{
				this._itemvalue = value;
			}
		}
		public virtual long AutoID
		{
			get
			{
				return this._autoid;
			}
			set
			{
				this._autoid = value;
			}
		}
		public virtual int CategoryID
		{
			get
			{
				return this._categoryid;
			}
			set
			{
				this._categoryid = value;
			}
		}
		public virtual string PingYing
		{
			get
			{
				return this._pingying;
			}
			set
			{
				this._pingying = value;
			}
		}
		public virtual string WuBi
		{
			get
			{
				return this._wubi;
			}
			set
			{
				this._wubi = value;
			}
		}
		public virtual string InputCode
		{
			get
			{
				return this._inputcode;
			}
			set
			{
				this._inputcode = value;
			}
		}
		public virtual string Remark
		{
			get
			{
				return this._remark;
			}
			set
			{
				this._remark = value;
			}
		}
		public virtual int OrderNum
		{
			get
			{
				return this._ordernum;
			}
			set
			{
				this._ordernum = value;
			}
		}
		public virtual bool IsEnable
		{
			get
			{
				return this._isenable;
			}
			set
			{
				this._isenable = value;
			}
		}
		public virtual DateTime CreateTime
		{
			get
			{
				return this._createtime;
			}
			set
			{
				this._createtime = value;
			}
		}
		public virtual int OperID
		{
			get
			{
				return this._operid;
			}
			set
			{
				this._operid = value;
			}
		}
	}
}
