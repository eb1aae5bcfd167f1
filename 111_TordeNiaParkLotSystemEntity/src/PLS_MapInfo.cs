/*
 * Turns map rows from a query into PLS_MapInfo objects holding a map's number, path, name, image
 * bytes, partition number, parent id, and reference and screen coordinates. Reader rows and
 * DataTable rows are first copied into a Hashtable keyed by column name and passed to
 * ConvertEntity. A single DataRow is mapped by its own constructor with the same rules. Most
 * columns are read inside empty catch blocks, so a missing or mistyped value leaves that field at
 * its current value without any error. MapNo, MapPath and MapName are cast directly and can throw.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Collections;

namespace TordeNia.ParkLotSystem.Entity
{
    [Serializable]
    public class PLS_MapInfo
    {
        public PLS_MapInfo()
        {

        }
        public PLS_MapInfo(Hashtable dr)
        {
            ConvertEntity(dr);
        }
        public PLS_MapInfo(IDataReader dr)
        {

            // Copies the reader's current row into a Hashtable keyed by column name, so reader
            // rows go through the same ConvertEntity path as GetList rows. The reader must already
            // be positioned on a row, and two columns with the same name make Hashtable.Add throw
            // ArgumentException.
            System.Collections.Hashtable myHashtable = new System.Collections.Hashtable();
            for (int i = 0; i < dr.FieldCount; i++)
            {
                myHashtable.Add(dr.GetName(i), dr[i]);
            }
            ConvertEntity(myHashtable);
        }

       
        /// <summary>
        /// 获取车位信息
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static IList<PLS_MapInfo> GetList(DataTable dt)
        {
            // Builds one entity per row in table order, and an empty table yields an empty list. A
            // DBNull in MapNo, MapPath or MapName fails the whole call, because ConvertEntity
            // casts those three without a try.
            IList<PLS_MapInfo> _list = new List<PLS_MapInfo>();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                Hashtable hs = new Hashtable();
                foreach (DataColumn item in dt.Columns)
                {
                    hs.Add(item.ColumnName, dt.Rows[i][item.ColumnName]);
                }
                _list.Add(new PLS_MapInfo(hs));
            }
            return _list;
        }
        /// <summary>
        /// 转化为实体
        /// </summary>
        /// <param name="dr"></param>
        public void ConvertEntity(Hashtable dr)
        {
            try
            {
                // A value that is DBNull or not a boxed Int32 (a long, for example) makes the cast
                // fail, and the empty catch keeps the prior value, which is 0 on a new object.
                _autoid = (int)dr["AutoID"];
            }
            catch
            { }
            // There is no try here. A missing key reads as null from the Hashtable and the cast
            // stores null over the string.Empty default, while DBNull throws InvalidCastException
            // out of ConvertEntity.
            _mapno = (string)dr["MapNo"];
            _mappath = (string)dr["MapPath"];
            _mapname = (string)dr["MapName"];
            try
            {
                _imgdata = (byte[])dr["ImgData"];
            }
            catch
            { }
            try
            {
                // The null test only catches a missing key. DBNull passes it, Convert.ToInt32 then
                // throws, and the catch swallows that, leaving ColumnNumber unchanged.
                if (dr["ColumnNumber"] != null)
                {
                    this.ColumnNumber = Convert.ToInt32(dr["ColumnNumber"]);
                }             
            }
            catch
            {
                
            }
            try
            {
                // Unboxing needs an exact Int64, so an Int32 value fails here and PID stays 0.
                _pid = (long)dr["PID"];
            }
            catch
            { }
            try
            {
                // Going through ToString accepts any integer type or digit string: 120 and "120"
                // both give 120. DBNull becomes an empty string and a missing key throws
                // NullReferenceException, and both failures leave the coordinate as it was. A
                // fractional value such as "12.5" also fails and is dropped.
                _referencex = Convert.ToInt32(dr["ReferenceX"].ToString());
            }
            catch
            { }
            try
            {
                _referencey = Convert.ToInt32(dr["ReferenceY"].ToString());
            }
            catch
            { }
            try
            {
                _screenx = Convert.ToInt32(dr["ScreenX"].ToString());
            }
            catch
            { }
            try
            {
                _screeny = Convert.ToInt32(dr["ScreenY"].ToString());
            }
            catch
            { }             
        }

        /// <summary>
        /// Repeats ConvertEntity's mapping directly against a DataRow instead of calling it, so a
        /// change to one must be mirrored in the other. Here a missing column throws from the
        /// DataRow indexer instead of reading as null.
        /// </summary>
        public PLS_MapInfo(DataRow dr)
        {
            try
            {
                _autoid = (int)dr["AutoID"];
            }
            catch
            { }
            _mapno = (string)dr["MapNo"];
            _mappath =  (string)dr["MapPath"];
            _mapname = (string)dr["MapName"];
            try
            {
                _imgdata = (byte[])dr["ImgData"];
            }
            catch
            { }
            // Unlike ConvertEntity, this is an explicit DBNull check with no try around it, so a
            // non-numeric ColumnNumber throws out of the constructor.
            if (dr["ColumnNumber"] != System.DBNull.Value)
            {
                this.ColumnNumber = Convert.ToInt32(dr["ColumnNumber"]);
            }
            
           # region 成员
            try
            {
                _pid = (long)dr["PID"];
            }
            catch
            { }
            try
            {
                _referencex = Convert.ToInt32(dr["ReferenceX"].ToString());
            }
            catch
            { }
            try
            {
                _referencey = Convert.ToInt32(dr["ReferenceY"].ToString());
            }
            catch
            { }
            try
            {
                _screenx = Convert.ToInt32(dr["ScreenX"].ToString());
            }
            catch
            { }
            try
            {
                _screeny = Convert.ToInt32(dr["ScreenY"].ToString());
            }
            catch
            { }            
            #endregion
        }

	    #region Model
		
        /// <summary>
        /// Neither loading path reads this flag from data, so every loaded map starts unselected.
        /// </summary>
        private bool _ischecked;

        /// <summary>
        /// 是否选中 用于多选下 选中MAP
        /// </summary>
        public bool IsChecked
        {
            get { return _ischecked; }
            set { _ischecked = value; }
        }

	
		private int _autoid = 0;
		/// <summary>
		/// These string.Empty defaults only survive on the parameterless constructor, because both
		/// loading paths overwrite them, possibly with null.
		/// </summary>
		private string _mapno=string.Empty;
		private string _mappath=string.Empty;
		private string _mapname=string.Empty;
		private byte[] _imgdata;
        private int m_ColumnNumber;
		private long _pid;
		private int _referencex;
		private int _referencey;
		private int _screenx;
		private int _screeny;

		/// <summary>
		/// 自动编号
		/// </summary>
		public int AutoID
		{
			set{ _autoid=value;}
			get{return _autoid;}
		}
        /// <summary>
        /// 分区ID
        /// </summary>
        public virtual int ColumnNumber
        {
            get { return m_ColumnNumber; }
            set { m_ColumnNumber = value; }
        }
		/// <summary>
		/// 地图编号
		/// </summary>
		public string MapNo
		{
			set{ _mapno=value;}
			get{return _mapno;}
		}
		/// <summary>
		/// 地图路径
		/// </summary>
		public string MapPath
		{
			set{ _mappath=value;}
			get{return _mappath;}
		}
		/// <summary>
		/// 地图名称
		/// </summary>
		public string MapName
		{
			set{ _mapname=value;}
			get{return _mapname;}
		}
		/// <summary>
		/// 地图图片数据
		/// </summary>
		public virtual byte[] ImgData
		{
			set{ _imgdata=value;}
			get{return _imgdata;}
		}
		/// <summary>
		/// 父节点ID
		/// </summary>
		public virtual long PID
		{
			set{ _pid=value;}
			get{return _pid;}
		}
		/// <summary>
		/// 参考点X
		/// </summary>
		public virtual int ReferenceX
		{
			set{ _referencex=value;}
			get{return _referencex;}
		}
		/// <summary>
		/// 参考点Y
		/// </summary>
		public virtual int ReferenceY
		{
			set{ _referencey=value;}
			get{return _referencey;}
		}
		/// <summary>
		/// 屏幕X
		/// </summary>
		public virtual int ScreenX
		{
			set{ _screenx=value;}
			get{return _screenx;}
		}
		/// <summary>
		/// 屏幕Y
		/// </summary>
		public virtual int ScreenY
		{
			set{ _screeny=value;}
			get{return _screeny;}
		}
		#endregion Model
    }
}
