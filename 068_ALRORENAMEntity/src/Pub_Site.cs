/*
 * Holds one site or area row, including a parent site ID and a background image as raw bytes, and
 * loads it from an IDataReader row, a DataTable or a Hashtable through ConvertEntity. Numeric
 * columns are parsed from text. Text, image and date columns are cast directly, so each value must
 * already have the exact runtime type or that field keeps its default. PSiteID, LMOperID and
 * LMDateTime are nullable, so on a new object a database null leaves them null.
 */
using System;
namespace ALROREN.AM.Entity
{
	/// <summary>
	/// 区域/地点信息:实体类(属性说明自动提取数据库字段的描述信息)
	/// </summary>
	[Serializable]
	public class Pub_Site
	{
		public Pub_Site()
		{}
		#region Model
		private int _siteid;
		private string _sitename;
		private int _sitetypeid;
        private byte[] _background;
		private int? _psiteid;
		private string _address;
		private string _remark;
		private int _coperid;
		private DateTime _cdatetime;
		private int? _lmoperid;
		private DateTime? _lmdatetime;
		/// <summary>
		/// 区域或地点ID号
		/// </summary>
		public virtual int SiteID
		{
			set{ _siteid=value;}
			get{return _siteid;}
		}
		/// <summary>
		/// 区域或地点名称
		/// </summary>
		public virtual string SiteName
		{
			set{ _sitename=value;}
			get{return _sitename;}
		}
		/// <summary>
		/// 类型编码号
		/// </summary>
		public virtual int SiteTypeID
		{
			set{ _sitetypeid=value;}
			get{return _sitetypeid;}
		}
		/// <summary>
		/// 区域或地点平面图
		/// </summary>
		public virtual byte[] Background
		{
			set{ _background=value;}
			get{return _background;}
		}
		/// <summary>
		/// 父id
		/// </summary>
		public virtual int? PSiteID
		{
			set{ _psiteid=value;}
			get{return _psiteid;}
		}
		/// <summary>
		/// 地址
		/// </summary>
		public virtual string Address
		{
			set{ _address=value;}
			get{return _address;}
		}
		/// <summary>
		/// 备注
		/// </summary>
		public virtual string Remark
		{
			set{ _remark=value;}
			get{return _remark;}
		}
		/// <summary>
		/// 创建人id
		/// </summary>
		public virtual int COperID
		{
			set{ _coperid=value;}
			get{return _coperid;}
		}
		/// <summary>
		/// 创建时间
		/// </summary>
		public virtual DateTime CDateTime
		{
			set{ _cdatetime=value;}
			get{return _cdatetime;}
		}
		/// <summary>
		/// 修改人id
		/// </summary>
		public virtual int? LMOperID
		{
			set{ _lmoperid=value;}
			get{return _lmoperid;}
		}
		/// <summary>
		/// 修改时间
		/// </summary>
		public virtual DateTime? LMDateTime
		{
			set{ _lmdatetime=value;}
			get{return _lmdatetime;}
		}
		#endregion Model

        /// <summary>
        /// Copies only the reader's current row; duplicate column names make Hashtable.Add throw.
        /// </summary>
        public Pub_Site(System.Data.IDataReader dr)
        {
            System.Collections.Hashtable list = new System.Collections.Hashtable();
            for (int i = 0; i < dr.FieldCount; i++)
            {
                list.Add(dr.GetName(i), dr[i]);
            }
            this.ConvertEntity(list);
        }

        /// <summary>
        /// Because of the direct casts, a DBNull in SiteName, Address or Remark throws
        /// InvalidCastException inside its try and leaves the field null. The sibling entities,
        /// which use ToString, get an empty string in the same case.
        /// </summary>
        public void ConvertEntity(System.Collections.Hashtable dr)
        {
            try
            {
                _siteid = System.Convert.ToInt32(dr["SiteID"].ToString());
            }
            catch
            {
            }
            try
            {
                _sitename =(string) dr["SiteName"];
            }
            catch
            {
            }
            try
            {
                _sitetypeid = System.Convert.ToInt32(dr["SiteTypeID"].ToString());
            }
            catch
            {
            }
            try
            {
                // A DBNull image fails the cast and leaves Background null; otherwise the field
                // refers to the array object taken from the source.
                _background =(byte[]) dr["Background"];
            }
            catch
            {
            }
            try
            {
                // An empty parent value makes ToInt32 throw, so a row with no parent keeps PSiteID
                // null.
                _psiteid = System.Convert.ToInt32(dr["PSiteID"].ToString());
            }
            catch
            {
            }
            try
            {
                _address =(string) dr["Address"];
            }
            catch
            {
            }
            try
            {
                _remark =(string) dr["Remark"];
            }
            catch
            {
            }
            try
            {
                _coperid = System.Convert.ToInt32(dr["COperID"].ToString());
            }
            catch
            {
            }
            try
            {
                // Unboxing needs a boxed DateTime, so a date supplied as a string fails the cast
                // and CDateTime stays DateTime.MinValue.
                _cdatetime =(DateTime) dr["CDateTime"];
            }
            catch
            {
            }
            try
            {
                _lmoperid = System.Convert.ToInt32(dr["LMOperID"].ToString());
            }
            catch
            {
            }
            try
            {
                _lmdatetime =(DateTime) dr["LMDateTime"];
            }
            catch
            {
            }
        }

        /// <summary>
        /// Uses the Hashtable constructor declared below. An empty table gives an empty list.
        /// </summary>
        public static System.Collections.Generic.IList<Pub_Site> GetList(System.Data.DataTable dt)
        {
            System.Collections.Generic.IList<Pub_Site> list
                        = new System.Collections.Generic.List<Pub_Site>();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                System.Collections.Hashtable dr = new System.Collections.Hashtable();
                foreach (System.Data.DataColumn col in dt.Columns)
                {
                    dr.Add(col.ColumnName, dt.Rows[i][col.ColumnName]);
                }
                list.Add(new Pub_Site(dr));
            }
            return list;
        }

        public Pub_Site(System.Collections.Hashtable dr)
        {
            this.ConvertEntity(dr);
        }
    }
}
