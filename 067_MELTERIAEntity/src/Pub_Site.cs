/*
 * Holds one site: name, type, background image bytes, optional parent site, address, remark and
 * audit fields. Rows arrive as a Hashtable, as the current IDataReader row, or as each DataTable
 * row through GetList. Every path ends in ConvertEntity, which sets each field in its own
 * try/catch so one bad column does not block the others. The nullable parent and last-modified
 * fields stay null when their column is missing or NULL.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Data;

namespace MELTERIA.Entity
{
    /// <summary>
    /// 站点
    /// </summary>
    [Serializable]
    public class Pub_Site
    {
        private int _siteid;

        private string _sitename;

        private int _sitetypeid;

        private byte[] _background;

        /// <summary>
        /// null means no parent ID was read, because a NULL or missing PSiteID fails conversion and
        /// the catch leaves the field unset.
        /// </summary>
        private Int32? _psiteid;

        private string _address;

        private string _remark;

        private int _coperid;

        private DateTime _cdatetime;

        private Int32? _lmoperid;

        private DateTime? _lmdatetime;


        /// <summary>
        /// 转换对象
        /// </summary>
        public void ConvertEntity(Hashtable dr)
        {
            try { _siteid = Convert.ToInt32(dr["SiteID"].ToString()); }
            catch { }

            try { _sitename = (string)dr["SiteName"]; }
            catch { }

            try { _sitetypeid = Convert.ToInt32(dr["SiteTypeID"].ToString()); }
            catch { }

            // A direct byte[] cast: a missing key assigns null, while a DBNull column throws and
            // leaves _background untouched.
            try { _background = (byte[])dr["Background"]; }
            catch { }

            // Example: PSiteID 3 becomes "3" and then 3, stored as a non-null value. A NULL
            // column's text does not parse, so _psiteid stays null.
            try { _psiteid = Convert.ToInt32(dr["PSiteID"].ToString()); }
            catch { }

            try { _address = (string)dr["Address"]; }
            catch { }

            try { _remark = (string)dr["Remark"]; }
            catch { }

            try { _coperid = Convert.ToInt32(dr["COperID"].ToString()); }
            catch { }

            // Unboxing needs a real DateTime. DBNull throws InvalidCastException and a missing key
            // throws on null, so _cdatetime stays DateTime.MinValue on a new object.
            try { _cdatetime = (DateTime)dr["CDateTime"]; }
            catch { }

            try { _lmoperid = Convert.ToInt32(dr["LMOperID"].ToString()); }
            catch { }

            // Same unboxing to DateTime. Only a successful cast sets the nullable field; otherwise
            // it stays null.
            try { _lmdatetime = (DateTime)dr["LMDateTime"]; }
            catch { }
        }

        /// <summary>
        /// 转换列表
        /// </summary>
        public static IList<Pub_Site> GetList(DataTable dt)
        {
            IList<Pub_Site> lt = new List<Pub_Site>();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                Hashtable dr = new Hashtable();
                foreach (DataColumn dc in dt.Columns)
                {
                    dr.Add(dc.ColumnName, dt.Rows[i][dc.ColumnName]);
                }
                // One entity per row, in table order. An empty table gives an empty list.
                lt.Add(new Pub_Site(dr));
            }
            return lt;
        }

		/// <summary>
		/// 构造函数
		/// </summary>
        public Pub_Site()
        { }

        /// <summary>
        /// 构造函数
        /// </summary>
        public Pub_Site(IDataReader dr)
        {
            // The reader must already be on a row. A repeated column name makes Add throw out of
            // the constructor.
            Hashtable drht = new Hashtable();
            for (int i = 0; i < dr.FieldCount; i++)
            {
                drht.Add(dr.GetName(i), dr[i]);
            }
            ConvertEntity(drht);
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public Pub_Site(Hashtable dr)
        {
            ConvertEntity(dr);
        }

		/// <summary>
		/// 获取或设置
		/// </summary>
		public virtual int SiteID
		{
			get { return _siteid; }
			set { _siteid=value;}
		}

		/// <summary>
		/// 获取或设置
		/// </summary>
		public virtual string SiteName
		{
			get { return _sitename; }
			set { _sitename=value;}
		}

		/// <summary>
		/// 获取或设置
		/// </summary>
		public virtual int SiteTypeID
		{
			get { return _sitetypeid; }
			set { _sitetypeid=value;}
		}

		/// <summary>
		/// 获取或设置
		/// </summary>
		public virtual byte[] Background
		{
			get { return _background; }
			set { _background=value;}
		}

		/// <summary>
		/// 获取或设置
		/// </summary>
		public virtual Int32? PSiteID
		{
			get { return _psiteid; }
			set { _psiteid=value;}
		}

		/// <summary>
		/// 获取或设置
		/// </summary>
		public virtual string Address
		{
			get { return _address; }
			set { _address=value;}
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
		public virtual int COperID
		{
			get { return _coperid; }
			set { _coperid=value;}
		}

		/// <summary>
		/// 获取或设置
		/// </summary>
		public virtual DateTime CDateTime
		{
			get { return _cdatetime; }
			set { _cdatetime=value;}
		}

		/// <summary>
		/// 获取或设置
		/// </summary>
		public virtual Int32? LMOperID
		{
			get { return _lmoperid; }
			set { _lmoperid=value;}
		}

		/// <summary>
		/// 获取或设置
		/// </summary>
		public virtual DateTime? LMDateTime
		{
			get { return _lmdatetime; }
			set { _lmdatetime=value;}
		}

	}

}
