/*
 * Holds one resource row of the role system, with code, URL, parent IDs, icon paths, ordering,
 * size and a set of flags, and builds it from a Hashtable, an IDataReader record or every row of a
 * DataTable. The reader and table paths copy columns into a name-keyed Hashtable and hand it to
 * ConvertEntity, which sets each private field in its own try block so one unusable column never
 * stops the rest.
 */
using System;
namespace TordeNia.CardSystem.Role.Entity
{
	/// <summary>
	/// Pub_Role_Resource:实体类(属性说明自动提取数据库字段的描述信息)
	/// </summary>
	[Serializable]
	public class Pub_Role_Resource
	{
		public Pub_Role_Resource()
		{}
		#region Model
		private int _autoid;
		private string _code;
		private string _fullname;
		private string _url;
		private int _pid;
		private string _pids;
		private bool _isleaf;
		private string _icon16;
		private string _icon32;
		private string _icon48;
		private int _ordernum;
		private bool _isshowinmenu;
		private bool _isenable;
		private DateTime _createtime;
		private int _operid;
		private bool _istoolbar;
		private bool _iscommon;
		private string _commonpids;
		private bool _ismodule;
		private int _openwidth;
		private int _openheight;
		/// <summary>
		/// auto_increment
		/// </summary>
		public virtual int AutoID
		{
			set{ _autoid=value;}
			get{return _autoid;}
		}
		public virtual string Code
		{
			set{ _code=value;}
			get{return _code;}
		}
		public virtual string FullName
		{
			set{ _fullname=value;}
			get{return _fullname;}
		}
		public virtual string URL
		{
			set{ _url=value;}
			get{return _url;}
		}
		public virtual int PID
		{
			set{ _pid=value;}
			get{return _pid;}
		}
		public virtual string PIDS
		{
			set{ _pids=value;}
			get{return _pids;}
		}
		public virtual bool IsLeaf
		{
			set{ _isleaf=value;}
			get{return _isleaf;}
		}
		public virtual string Icon16
		{
			set{ _icon16=value;}
			get{return _icon16;}
		}
		public virtual string Icon32
		{
			set{ _icon32=value;}
			get{return _icon32;}
		}
		public virtual string Icon48
		{
			set{ _icon48=value;}
			get{return _icon48;}
		}
		public virtual int OrderNum
		{
			set{ _ordernum=value;}
			get{return _ordernum;}
		}
		public virtual bool IsShowInMenu
		{
			set{ _isshowinmenu=value;}
			get{return _isshowinmenu;}
		}
		public virtual bool IsEnable
		{
			set{ _isenable=value;}
			get{return _isenable;}
		}
		public virtual DateTime CreateTime
		{
			set{ _createtime=value;}
			get{return _createtime;}
		}
		public virtual int OperID
		{
			set{ _operid=value;}
			get{return _operid;}
		}
		public virtual bool IsToolBar
		{
			set{ _istoolbar=value;}
			get{return _istoolbar;}
		}
		public virtual bool IsCommon
		{
			set{ _iscommon=value;}
			get{return _iscommon;}
		}
		public virtual string CommonPIDS
		{
			set{ _commonpids=value;}
			get{return _commonpids;}
		}
		public virtual bool IsModule
		{
			set{ _ismodule=value;}
			get{return _ismodule;}
		}
		public virtual int OpenWidth
		{
			set{ _openwidth=value;}
			get{return _openwidth;}
		}
		public virtual int OpenHeight
		{
			set{ _openheight=value;}
			get{return _openheight;}
		}
		#endregion Model

        #region Common method
        /// <summary>
        /// Does not call the parameterless constructor, which is empty anyway, so fields
        /// ConvertEntity cannot set keep their type defaults.
        /// </summary>
        public Pub_Role_Resource(System.Collections.Hashtable dr)
        {
            this.ConvertEntity(dr);
        }

        public Pub_Role_Resource(System.Data.IDataReader dr)
        {
            // Only the reader's current record is read; a repeated column name makes Hashtable.Add
            // throw.
            System.Collections.Hashtable ht = new System.Collections.Hashtable();
            for (int i = 0; i < dr.FieldCount; i++)
            {
                ht.Add(dr.GetName(i), dr[i]);
            }
            this.ConvertEntity(ht);
        }

        public static System.Collections.Generic.IList<Pub_Role_Resource> GetList(System.Data.DataTable dt)
        {
            // Returns one object per row in row order, or an empty list for an empty table.
            System.Collections.Generic.IList<Pub_Role_Resource> result = new System.Collections.Generic.List<Pub_Role_Resource>();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                System.Collections.Hashtable ht = new System.Collections.Hashtable();
                foreach (System.Data.DataColumn dc in dt.Columns)
                {
                    ht.Add(dc.ColumnName, dt.Rows[i][dc.ColumnName]);
                }

                result.Add(new Pub_Role_Resource(ht));
            }

            return result;
        }

        /// <summary>
        /// Each value is cast directly, so the boxed type must match exactly: an int field accepts
        /// only a boxed int, and a long, short or decimal value throws InvalidCastException, which
        /// is swallowed and leaves the field at its earlier value. A missing key reads as null;
        /// unboxing null to int, bool or DateTime throws and is swallowed, while casting null to
        /// string succeeds and sets the string field to null. DBNull fails every cast here and is
        /// swallowed likewise, so a misnamed or mistyped column only shows up as a default value.
        /// </summary>
        public void ConvertEntity(System.Collections.Hashtable dr)
        {
            try
            {
                // A bigint AutoID column boxes as long, fails this cast and leaves AutoID at 0.
                _autoid = (int)dr["AutoID"];
            }
            catch { }
            try
            {
                _code = (string)dr["Code"];
            }
            catch { }
            try
            {
                _fullname = (string)dr["FullName"];
            }
            catch { }
            try
            {
                _url = (string)dr["URL"];
            }
            catch { }
            try
            {
                _pid = (int)dr["PID"];
            }
            catch { }
            try
            {
                _pids = (string)dr["PIDS"];
            }
            catch { }
            try
            {
                // Bit columns arrive as boxed bool and cast directly; a numeric 0 or 1 is skipped
                // rather than converted.
                _isleaf = (bool)dr["IsLeaf"];
            }
            catch { }
            try
            {
                _icon16 = (string)dr["Icon16"];
            }
            catch { }
            try
            {
                _icon32 = (string)dr["Icon32"];
            }
            catch { }
            try
            {
                _icon48 = (string)dr["Icon48"];
            }
            catch { }
            try
            {
                _ordernum = (int)dr["OrderNum"];
            }
            catch { }
            try
            {
                _isshowinmenu = (bool)dr["IsShowInMenu"];
            }
            catch { }
            try
            {
                _isenable = (bool)dr["IsEnable"];
            }
            catch { }
            try
            {
                // Needs a boxed DateTime; a date held as text is not parsed, and the field keeps
                // its earlier value, DateTime.MinValue on a new object.
                _createtime = (DateTime)dr["CreateTime"];
            }
            catch { }
            try
            {
                _operid = (int)dr["OperID"];
            }
            catch { }
            try
            {
                _istoolbar = (bool)dr["IsToolBar"];
            }
            catch { }
            try
            {
                _iscommon = (bool)dr["IsCommon"];
            }
            catch { }
            try
            {
                _commonpids = (string)dr["CommonPIDS"];
            }
            catch { }
            try
            {
                _ismodule = (bool)dr["IsModule"];
            }
            catch { }
            try
            {
                _openwidth = (int)dr["OpenWidth"];
            }
            catch { }
            try
            {
                _openheight = (int)dr["OpenHeight"];
            }
            catch { }
        }
        #endregion Common method
    }
}
