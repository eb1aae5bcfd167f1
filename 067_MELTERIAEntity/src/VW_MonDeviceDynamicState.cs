                /*
                 * Carries one row of a device dynamic-state view: the device's identity and
                 * addresses, its current state and state image, its map position and angle, and
                 * its video and image-size data. Rows arrive as a Hashtable, an IDataReader row or
                 * a whole DataTable. The last two are first copied into a Hashtable keyed by
                 * column name, and all three end in ConvertEntity, which fills the private fields
                 * one column at a time. ShowShortName is the only public member not filled from a
                 * row.
                 */
                using System;
using System.Data;
using System.Collections;

using System.Collections.Generic;

namespace MELTERIA.Entity
{
    /// <summary>
    /// 表MonDeviceDynamicState的视图{VW_MonDeviceDynamicState},实体类.
    /// </summary>
    [Serializable]
    public class VW_MonDeviceDynamicState
    {
        /// <summary>
        /// Leaves every field at its default: numbers 0, IsView false, LMDateTime
        /// DateTime.MinValue, and strings and ImgData null.
        /// </summary>
        public VW_MonDeviceDynamicState()
        {
        }
        public VW_MonDeviceDynamicState(Hashtable dr)
        {
            ConvertEntity(dr);
        }
        /// <summary>
        /// Reads only the reader's current row, so Read must already have returned true. Column
        /// names become keys exactly as the reader reports them, and a repeated name makes
        /// Hashtable.Add throw before ConvertEntity runs.
        /// </summary>
        public VW_MonDeviceDynamicState(IDataReader dr)
        {
            Hashtable hdr = new Hashtable();
            for (int i =0 ; i < dr.FieldCount; i++)
            {
                hdr.Add(dr.GetName(i), dr[i]);
            }
            ConvertEntity(hdr);
        }

        /// <summary>
        /// 通过DataTable得到实体集Collection
        /// </summary>
        /// <param name="dt">DataTable</param>
        /// <returns>实体集Collection</returns>
        public static IList<VW_MonDeviceDynamicState> GetList(DataTable dt)
        {
            // Each row is copied column by column into a new Hashtable. A null table throws, while
            // a table with no rows returns an empty list.
            IList<VW_MonDeviceDynamicState> list = new List<VW_MonDeviceDynamicState>();
            for (int i = 0 ; i < dt.Rows.Count ; i++)
            {
                Hashtable dr = new Hashtable();
                foreach (DataColumn dc in dt.Columns)
                {
                    dr.Add(dc.ColumnName, dt.Rows[i][dc.ColumnName]);
                }
                list.Add(new VW_MonDeviceDynamicState(dr));
            }
            return list;
        }

        /// <summary>
        /// 通过HasTable创建表MonDeviceDynamicState的视图{VW_MonDeviceDynamicState}实体类
        /// </summary>
	    /// <param name="dr">HashTable</param>
        public void ConvertEntity(Hashtable dr)
        {
            // Numeric columns go through ToString and then Convert.ToInt32. An int 17 becomes "17"
            // and then 17. A decimal 17.5 gives "17.5", which throws, and a value beyond Int32
            // overflows. In either case the catch keeps the old value, which is 0 on a fresh
            // object.
            try { _autoid = Convert.ToInt32(dr["AutoID"].ToString()); } catch { }
            // String columns are cast, not converted. A missing key casts null and sets the field
            // to null, while a DBNull makes the cast throw and leaves the previous value in place.
            try { _devno = (string)dr["DevNo"]; } catch { }
            try { _stateid = Convert.ToInt32(dr["StateID"].ToString()); } catch { }
            // Converts through text in the current culture, so the value round-trips only to whole
            // seconds: a timestamp of 10:15:30.750 comes back as 10:15:30.
            try { _lmdatetime = Convert.ToDateTime(dr["LMDateTime"].ToString()); } catch { }
            try { _devname = (string)dr["DevName"]; } catch { }
            try { _siteid = Convert.ToInt32(dr["SiteID"].ToString()); } catch { }
            try { _typeid = Convert.ToInt32(dr["TypeID"].ToString()); } catch { }
            try { _nodeaddress = Convert.ToInt32(dr["NodeAddress"].ToString()); } catch { }
            try { _address = Convert.ToInt32(dr["Address"].ToString()); } catch { }
            try { _partaddress = Convert.ToInt32(dr["PartAddress"].ToString()); } catch { }
            try { _mapno = (string)dr["MapNo"]; } catch { }
            try { _x = Convert.ToInt32(dr["X"].ToString()); } catch { }
            try { _y = Convert.ToInt32(dr["Y"].ToString()); } catch { }
            try { _z = Convert.ToInt32(dr["Z"].ToString()); } catch { }
            try { _angle = Convert.ToInt32(dr["Angle"].ToString()); } catch { }
            try { _moduleid = Convert.ToInt32(dr["ModuleID"].ToString()); } catch { }
            // Convert.ToBoolean on text accepts only True or False, ignoring case. A bit column
            // read as a bool works, but an integer 1 gives "1", which throws, and IsView keeps its
            // prior value.
            try { _isview = Convert.ToBoolean(dr["IsView"].ToString()); } catch { }
            try { _statename = (string)dr["StateName"]; } catch { }
            try { _imgpath = (string)dr["ImgPath"]; } catch { }
            // The image bytes are taken by cast, with no conversion. A DBNull makes the cast throw
            // and leaves ImgData unchanged.
            try { _imgdata = (byte[])dr["ImgData"]; } catch { }
            try { _remark = (string)dr["Remark"]; } catch { }
            try { _videourl = (string)dr["VideoURL"]; } catch { }
            // Width and height are read independently; nothing checks them against ImgData.
            try { _imgwidth = Convert.ToInt32(dr["ImgWidth"].ToString()); } catch { }
            try { _imgheight = Convert.ToInt32(dr["ImgHeight"].ToString()); } catch { }
        }

        #region public property

        /// <summary>
        /// 自动编号
        /// </summary>
        public virtual int AutoID
        {
            get {return _autoid;}
            set {_autoid=value;}
        }
        /// <summary>
        /// 无描述
        /// </summary>
        public virtual string DevNo
        {
            get {return _devno;}
            set {_devno=value;}
        }
        /// <summary>
        /// 状态序号
        /// </summary>
        public virtual int StateID
        {
            get {return _stateid;}
            set {_stateid=value;}
        }
        /// <summary>
        /// 时间
        /// </summary>
        public virtual DateTime LMDateTime
        {
            get {return _lmdatetime;}
            set {_lmdatetime=value;}
        }
        /// <summary>
        /// 无描述
        /// </summary>
        public virtual string DevName
        {
            get {return _devname;}
            set {_devname=value;}
        }
        /// <summary>
        /// 无描述
        /// </summary>
        public virtual int SiteID
        {
            get {return _siteid;}
            set {_siteid=value;}
        }
        /// <summary>
        /// 无描述
        /// </summary>
        public virtual int TypeID
        {
            get {return _typeid;}
            set {_typeid=value;}
        }
        /// <summary>
        /// 无描述
        /// </summary>
        public virtual int NodeAddress
        {
            get {return _nodeaddress;}
            set {_nodeaddress=value;}
        }
        /// <summary>
        /// 无描述
        /// </summary>
        public virtual int Address
        {
            get {return _address;}
            set {_address=value;}
        }
        /// <summary>
        /// 无描述
        /// </summary>
        public virtual int PartAddress
        {
            get {return _partaddress;}
            set {_partaddress=value;}
        }
        /// <summary>
        /// 无描述
        /// </summary>
        public virtual string MapNo
        {
            get {return _mapno;}
            set {_mapno=value;}
        }
        /// <summary>
        /// 无描述
        /// </summary>
        public virtual int X
        {
            get {return _x;}
            set {_x=value;}
        }
        /// <summary>
        /// 无描述
        /// </summary>
        public virtual int Y
        {
            get {return _y;}
            set {_y=value;}
        }
        /// <summary>
        /// 无描述
        /// </summary>
        public virtual int Z
        {
            get {return _z;}
            set {_z=value;}
        }
        /// <summary>
        /// 无描述
        /// </summary>
        public virtual int Angle
        {
            get {return _angle;}
            set {_angle=value;}
        }
        /// <summary>
        /// 无描述
        /// </summary>
        public virtual int ModuleID
        {
            get {return _moduleid;}
            set {_moduleid=value;}
        }
        /// <summary>
        /// 无描述
        /// </summary>
        public virtual bool IsView
        {
            get {return _isview;}
            set {_isview=value;}
        }
        /// <summary>
        /// 无描述
        /// </summary>
        public virtual string StateName
        {
            get {return _statename;}
            set {_statename=value;}
        }
        /// <summary>
        /// 图片路径
        /// </summary>
        public virtual string ImgPath
        {
            get {return _imgpath;}
            set {_imgpath=value;}
        }
        /// <summary>
        /// 图片数据
        /// </summary>
        public virtual byte[] ImgData
        {
            get {return _imgdata;}
            set {_imgdata=value;}
        }
        /// <summary>
        /// 无描述
        /// </summary>
        public virtual string Remark
        {
            get {return _remark;}
            set {_remark=value;}
        }
        /// <summary>
        /// 视频URL
        /// </summary>
        public virtual string VideoURL
        {
            get {return _videourl;}
            set {_videourl=value;}
        }
        /// <summary>
        /// 无描述
        /// </summary>
        public virtual int ImgWidth
        {
            get {return _imgwidth;}
            set {_imgwidth=value;}
        }
        /// <summary>
        /// 无描述
        /// </summary>
        public virtual int ImgHeight
        {
            get {return _imgheight;}
            set {_imgheight=value;}
        }
        /// <summary>
        /// A public field rather than a property. ConvertEntity and the constructors never set it,
        /// so it holds only what callers assign.
        /// </summary>
        public string ShowShortName = "";
        #endregion

        #region private

        /// <summary>
        /// Backing fields for the properties above. ConvertEntity writes them directly and bypasses
        /// the virtual setters, so an override of a setter does not see values loaded from a row.
        /// </summary>
        private int _autoid;
        private string _devno;
        private int _stateid;
        private DateTime _lmdatetime;
        private string _devname;
        private int _siteid;
        private int _typeid;
        private int _nodeaddress;
        private int _address;
        private int _partaddress;
        private string _mapno;
        private int _x;
        private int _y;
        private int _z;
        private int _angle;
        private int _moduleid;
        private bool _isview;
        private string _statename;
        private string _imgpath;
        private byte[] _imgdata;
        private string _remark;
        private string _videourl;
        private int _imgwidth;
        private int _imgheight;
        #endregion

    }
}
