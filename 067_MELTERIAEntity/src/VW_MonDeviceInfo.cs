/*
 * Represents one monitoring device with its address, map placement, display settings and image,
 * built from database results. The Hashtable and IDataReader constructors and GetList all funnel
 * row data into ConvertEntity. ConvertEntity sets each field inside its own try/catch, so one bad
 * column cannot stop the others. Several string columns and the image bytes are read by direct
 * cast instead of ToString, which changes what a null or DBNull value produces. ShowShortName is
 * separate from the row data and is not touched by ConvertEntity.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;

namespace MELTERIA.Entity
{
    ///<summary>
    ///监控设备信息
    ///</summary>
    [Serializable]
    public class VW_MonDeviceInfo
    {
        /// <summary>
        /// A public field that starts as an empty string; no row loading sets it, so only callers
        /// change it.
        /// </summary>
        public string ShowShortName = "";

        public VW_MonDeviceInfo()
        { 
        }

        public VW_MonDeviceInfo(Hashtable dr)
        {
            this.ConvertEntity(dr);
        }

        /// <summary>
        /// Copies only the current record of the reader, which must already be positioned by Read;
        /// a repeated column name makes Hashtable.Add throw.
        /// </summary>
        public VW_MonDeviceInfo(IDataReader dr)
        {
            Hashtable ht = new Hashtable();
            for (int i = 0; i < dr.FieldCount; i++)
            {
                ht.Add(dr.GetName(i), dr[i]);
            }
            this.ConvertEntity(ht);
        }

        /// <summary>
        /// 用DataTable生成实体列表
        /// </summary>
        public static IList<VW_MonDeviceInfo> GetList(DataTable dt)
        {
            IList<VW_MonDeviceInfo> lstVW_MonDeviceInfo = new List<VW_MonDeviceInfo>();

            // Makes one entity per DataTable row, in order. Values are fetched by column name, and
            // a table with no rows yields an empty list.
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                Hashtable ht = new Hashtable();
                foreach (DataColumn dc in dt.Columns)
                {
                    ht.Add(dc.ColumnName, dt.Rows[i][dc.ColumnName]);
                }
                lstVW_MonDeviceInfo.Add(new VW_MonDeviceInfo(ht));
            }
            return lstVW_MonDeviceInfo;
        }

        /// <summary>
        /// 用Hashtable对实体进行赋值
        /// </summary>
        public void ConvertEntity(Hashtable dr)
        {
			 try{
			    // Numeric columns go through ToString and Convert.ToInt32. A DBNull becomes "" and
			    // fails to parse, and a missing key throws on ToString; both leave the field at 0.
			    _autoid = Convert.ToInt32(dr["AutoID"].ToString());
			 }catch{}       
			 try{
			    // Cast-read strings behave differently from ToString reads. A missing key casts
			    // null and sets the field to null. A DBNull value throws InvalidCastException,
			    // which is caught, so the field keeps its prior value.
			    _devno = (String)dr["DevNo"];
			 }catch{}       
			 try{
			    _devname = (String)dr["DevName"];
			 }catch{}       
			 try{
			    _siteid = Convert.ToInt32(dr["SiteID"].ToString());
			 }catch{}       
			 try{
			    _typeid = Convert.ToInt32(dr["TypeID"].ToString());
			 }catch{}       
			 try{
			    _nodeaddress = Convert.ToInt32(dr["NodeAddress"].ToString());
			 }catch{}       
			 try{
			    _address = Convert.ToInt32(dr["Address"].ToString());
			 }catch{}       
			 try{
			    _partaddress = Convert.ToInt32(dr["PartAddress"].ToString());
			 }catch{}       
			 try{
			    _mapno = (String)dr["MapNo"];
			 }catch{}       
			 try{
			    // X and Y are plain integers; a stored value like 12.5 would become "12.5", fail
			    // Convert.ToInt32, and leave the coordinate at 0.
			    _x = Convert.ToInt32(dr["X"].ToString());
			 }catch{}       
			 try{
			    _y = Convert.ToInt32(dr["Y"].ToString());
			 }catch{}       
			 try{
			    _z = Convert.ToInt32(dr["Z"].ToString());
			 }catch{}       
			 try{
			    _angle = Convert.ToInt32(dr["Angle"].ToString());
			 }catch{}       
			 try{
			    _moduleid = Convert.ToInt32(dr["ModuleID"].ToString());
			 }catch{}       
			 try{
			    // Only text that Convert.ToBoolean understands, such as "True" or "False", sets
			    // IsView; anything else leaves it false.
			    _isview = Convert.ToBoolean(dr["IsView"].ToString());
			 }catch{}       
			 try{
			    _remark = (String)dr["Remark"];
			 }catch{}       
			 try{
			    // ImgPath uses ToString, unlike the cast-read strings, so a DBNull here yields an
			    // empty string rather than leaving null.
			    _imgpath = dr["ImgPath"].ToString();
			 }catch{}       
			 try{
			    _typename = (String)dr["TypeName"];
			 }catch{}       
			 try{
			    _moduleids = (String)dr["ModuleIDS"];
			 }catch{}       
			 try{
			    // A binary column arrives as byte[] and is stored by reference; DBNull fails the
			    // cast and leaves ImgData null.
			    _imgdata = (byte[])dr["ImgData"];
			 }catch{}       
			 try{
			    // Width and height are parsed separately from ImgData, so nothing ties them to the
			    // actual image bytes.
			    _imgwidth = Convert.ToInt32(dr["ImgWidth"].ToString());
			 }catch{}       
			 try{
			    _imgheight = Convert.ToInt32(dr["ImgHeight"].ToString());
			 }catch{}       
        }
        
        #region Private Members

        //自动编号
		private Int32 _autoid;
		//设备编码
		private String _devno;
		//设备名称
		private String _devname;
		//设施ID
		private Int32 _siteid;
		//设备类型ID
		private Int32 _typeid;
		//设备节点地址
		private Int32 _nodeaddress;
		//设备地址
		private Int32 _address;
		//设备部位地址
		private Int32 _partaddress;
		//所属地图
		private String _mapno;
		//计算机界面中X轴坐标
		private Int32 _x;
		//计算机界面中Y轴坐标
		private Int32 _y;
		//设备所在图层
		private Int32 _z;
		//界面元素的显示方向
		private Int32 _angle;
		//功能模块ID
		private Int32 _moduleid;
		//是否在界面显示
		private Boolean _isview;
		//描述
		private String _remark;
		//图片文件名
		private String _imgpath;
		//设备类型名称
		private String _typename;
		//集合
		private String _moduleids;
		//图片内容
		private  byte[] _imgdata;
		//图片原始宽度
		private Int32 _imgwidth;
		//图片原始高度
		private Int32 _imgheight;
        #endregion

        #region Default Property Values
        #endregion

        #region Public Properties
        
        ///<summary>
        /// 自动编号
        ///</summary>
        public virtual Int32 AutoID
        {
            get { return _autoid; }
            set { _autoid = value; }
        }

        ///<summary>
        /// 设备编码
        ///</summary>
        public virtual String DevNo
        {
            // DevNo comes from the cast path, so it can be null even when the column exists, if
            // its value was DBNull and the field had not been set before.
            get { return _devno; }
            set { _devno = value; }
        }

        ///<summary>
        /// 设备名称
        ///</summary>
        public virtual String DevName
        {
            get { return _devname; }
            set { _devname = value; }
        }

        ///<summary>
        /// 设施ID
        ///</summary>
        public virtual Int32 SiteID
        {
            get { return _siteid; }
            set { _siteid = value; }
        }

        ///<summary>
        /// 设备类型ID
        ///</summary>
        public virtual Int32 TypeID
        {
            get { return _typeid; }
            set { _typeid = value; }
        }

        ///<summary>
        /// 设备节点地址
        ///</summary>
        public virtual Int32 NodeAddress
        {
            get { return _nodeaddress; }
            set { _nodeaddress = value; }
        }

        ///<summary>
        /// 设备地址
        ///</summary>
        public virtual Int32 Address
        {
            get { return _address; }
            set { _address = value; }
        }

        ///<summary>
        /// 设备部位地址
        ///</summary>
        public virtual Int32 PartAddress
        {
            get { return _partaddress; }
            set { _partaddress = value; }
        }

        ///<summary>
        /// 所属地图
        ///</summary>
        public virtual String MapNo
        {
            get { return _mapno; }
            set { _mapno = value; }
        }

        ///<summary>
        /// 计算机界面中X轴坐标
        ///</summary>
        public virtual Int32 X
        {
            get { return _x; }
            set { _x = value; }
        }

        ///<summary>
        /// 计算机界面中Y轴坐标
        ///</summary>
        public virtual Int32 Y
        {
            get { return _y; }
            set { _y = value; }
        }

        ///<summary>
        /// 设备所在图层
        ///</summary>
        public virtual Int32 Z
        {
            get { return _z; }
            set { _z = value; }
        }

        ///<summary>
        /// 界面元素的显示方向
        ///</summary>
        public virtual Int32 Angle
        {
            get { return _angle; }
            set { _angle = value; }
        }

        ///<summary>
        /// 功能模块ID
        ///</summary>
        public virtual Int32 ModuleID
        {
            get { return _moduleid; }
            set { _moduleid = value; }
        }

        ///<summary>
        /// 是否在界面显示
        ///</summary>
        public virtual Boolean IsView
        {
            get { return _isview; }
            set { _isview = value; }
        }

        ///<summary>
        /// 描述
        ///</summary>
        public virtual String Remark
        {
            get { return _remark; }
            set { _remark = value; }
        }

        ///<summary>
        /// 图片文件名
        ///</summary>
        public virtual String ImgPath
        {
            get { return _imgpath; }
            set { _imgpath = value; }
        }

        ///<summary>
        /// 设备类型名称
        ///</summary>
        public virtual String TypeName
        {
            get { return _typename; }
            set { _typename = value; }
        }

        ///<summary>
        /// 集合
        ///</summary>
        public virtual String ModuleIDS
        {
            // Held as a single string; nothing here parses it into separate IDs.
            get { return _moduleids; }
            set { _moduleids = value; }
        }

        ///<summary>
        /// 图片内容
        ///</summary>
        public virtual byte[] ImgData
        {
            // Returns the stored array itself, so writes into the returned bytes change this
            // entity's image.
            get { return _imgdata; }
            set { _imgdata = value; }
        }

        ///<summary>
        /// 图片原始宽度
        ///</summary>
        public virtual Int32 ImgWidth
        {
            get { return _imgwidth; }
            set { _imgwidth = value; }
        }

        ///<summary>
        /// 图片原始高度
        ///</summary>
        public virtual Int32 ImgHeight
        {
            get { return _imgheight; }
            set { _imgheight = value; }
        }
        #endregion
    }
}
