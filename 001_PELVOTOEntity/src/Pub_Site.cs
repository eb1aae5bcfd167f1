/*
 * Holds one site record, including an optional parent site, and builds it from a database row. The
 * IDataReader constructor and GetList copy a row into a Hashtable keyed by column name and hand it
 * to ConvertEntity; the Hashtable constructor calls ConvertEntity directly. ConvertEntity sets
 * each field inside its own try/catch, so a bad or missing column skips only that field.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Data;

namespace PELVOTO.Entity
{
	/// <summary>
	///Pub_Site object for table '[Pub_Site]'.
	/// </summary>
	[Serializable]
	public class Pub_Site
	{
		#region Member Variables
		private int _siteid;
		private string _sitename;
		private int _sitetypeid;
		private byte[] _background;
		/// <summary>
		/// These nullable fields stay null on a new object when their column is DBNull or
		/// unparsable, so null means no value was read.
		/// </summary>
		private int? _psiteid;
		private string _address;
		private string _remark;
		private int _coperid;
		private DateTime _cdatetime;
		private int? _lmoperid;
		private DateTime? _lmdatetime;
		#endregion

		#region Constructors

		public Pub_Site() { }

		public Pub_Site(IDataReader dr)
		{
			Hashtable hashtable = new Hashtable();
			for(int i=0;i<dr.FieldCount;i++)
				   {
				      // A repeated column name makes Hashtable.Add throw ArgumentException out of
				      // the constructor, since this loop has no try/catch.
				      hashtable.Add(dr.GetName(i),dr[i]);
				   }
			this.ConvertEntity(hashtable);
		}
        #endregion

        #region 实现方法
        public void ConvertEntity(Hashtable dr)
        {
            try { this._siteid = (Convert.ToInt32(dr["SiteID"].ToString())); }
            catch { }
            try { this._sitename = ((String)dr["SiteName"]); }
            catch { }
            try { this._sitetypeid = (Convert.ToInt32(dr["SiteTypeID"].ToString())); }
            catch { }
            // Direct cast: DBNull throws and leaves the array unchanged, while a missing key
            // assigns null.
            try { this._background = ((byte[])dr["Background"]); }
            catch { }
            // The value passes through text before parsing, so DBNull prints as an empty string,
            // fails the parse, and leaves PSiteID null on a new object.
            try { this._psiteid = (Convert.ToInt32(dr["PSiteID"].ToString())); }
            catch { }
            try { this._address = ((String)dr["Address"]); }
            catch { }
            try { this._remark = ((String)dr["Remark"]); }
            catch { }
            try { this._coperid = (Convert.ToInt32(dr["COperID"].ToString())); }
            catch { }
            // Unlike the integer fields, the date is unboxed directly, so only a stored DateTime
            // loads. DBNull throws InvalidCastException and a missing key throws
            // NullReferenceException; both keep the old value, and no precision is lost to text.
            try { this._cdatetime = ((DateTime)dr["CDateTime"]); }
            catch { }
            try { this._lmoperid = (Convert.ToInt32(dr["LMOperID"].ToString())); }
            catch { }
            // Unboxing into DateTime? turns a missing key into null instead of an exception, which
            // overwrites any earlier value. DBNull still throws and is skipped.
            try { this._lmdatetime = ((DateTime)dr["LMDateTime"]); }
            catch { }
        }
        /// <summary>
        /// 将DataTable转换为实体集合
        /// </summary>
        /// <param name="dt">数据表</param>
        /// <returns></returns>
        public static IList<Pub_Site> GetList(DataTable dt)
        {
            IList<Pub_Site> list = new List<Pub_Site>();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                Hashtable ht = new Hashtable();
                foreach (DataColumn dr in dt.Columns)
                {
                    ht.Add(dr.ColumnName, dt.Rows[i][dr.ColumnName]);
                }
                // Uses the Hashtable constructor declared below. Each row gets its own table and
                // entity, and an empty table returns an empty list.
                list.Add(new Pub_Site(ht));
            }
            return list;
        }

        #endregion

        public Pub_Site(Hashtable dr)
        {
            this.ConvertEntity(dr);
        }
		#region Public Properties

		/// <summary>
		///站点ID
		/// </summary>
		public virtual int SiteID
		{
			get { return _siteid; }
			set { _siteid = value; }
		}

		/// <summary>
		///站点名称
		/// </summary>
		public virtual string SiteName
		{
			get { return _sitename; }
			set { _sitename = value; }
		}

		/// <summary>
		///逻辑位置，物理位置，区域，单元，站点，物流地点，其他
		/// </summary>
		public virtual int SiteTypeID
		{
			get { return _sitetypeid; }
			set { _sitetypeid = value; }
		}

		public virtual byte[] Background
		{
			get { return _background; }
			set { _background = value; }
		}

		/// <summary>
		///父站点
		/// </summary>
		public virtual int? PSiteID
		{
			// Nothing checks that the parent differs from SiteID.
			get { return _psiteid; }
			set { _psiteid = value; }
		}

		/// <summary>
		///地址
		/// </summary>
		public virtual string Address
		{
			get { return _address; }
			set { _address = value; }
		}

		/// <summary>
		///备注
		/// </summary>
		public virtual string Remark
		{
			get { return _remark; }
			set { _remark = value; }
		}

		/// <summary>
		///创建人，记录输入人id
		/// </summary>
		public virtual int COperID
		{
			get { return _coperid; }
			set { _coperid = value; }
		}

		/// <summary>
		///创建日期
		/// </summary>
		public virtual DateTime CDateTime
		{
			get { return _cdatetime; }
			set { _cdatetime = value; }
		}

		/// <summary>
		///修改人，记录最后修改人员id
		/// </summary>
		public virtual int? LMOperID
		{
			get { return _lmoperid; }
			set { _lmoperid = value; }
		}

		/// <summary>
		///修改日期
		/// </summary>
		public virtual DateTime? LMDateTime
		{
			get { return _lmdatetime; }
			set { _lmdatetime = value; }
		}
		#endregion
	}
}
