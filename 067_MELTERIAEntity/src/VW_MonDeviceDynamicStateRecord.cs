/*
 * Maps one row of a device state-record view into an object, combining the state change with the
 * device name, addresses, map, module and video link. The Hashtable constructor, the IDataReader
 * constructor (which reads the current row only) and GetList (which reads every DataTable row) all
 * pass their data to ConvertEntity, which fills sixteen fields. Numeric, date and bool columns go
 * through their text form and Convert, while string columns use a direct cast, so the two kinds
 * handle NULL cells differently. A column that fails is skipped and its field keeps its previous
 * value.
 */
using System;
using System.Collections;
using System.Data;
using System.Collections.Generic;
namespace MELTERIA.Entity
{
	/// 这个类是用来描述表在程序中的映射
	/// <summary>
    /// 备注：视图:VW_MonDeviceDynamicStateRecord
	/// </summary>
	[Serializable]
	public   class VW_MonDeviceDynamicStateRecord
	{
		#region Model
		private int _autoid;
		private string _devno;
		private int _stateid;
		private DateTime _cdatetime;
		private string _remark;
		private string _devname;
		private int _siteid;
		private int _typeid;
		private int _nodeaddress;
		private int _address;
		private int _partaddress;
		private string _mapno;
		private string _statename;
		private int _moduleid;
		private bool _isview;
		private string _videourl;

		public VW_MonDeviceDynamicStateRecord()
		{}
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dr">树</param>
		public VW_MonDeviceDynamicStateRecord(Hashtable dr)
		{
		    // Any column the table lacks stays at its default, because no exception escapes the
		    // per-column try blocks in ConvertEntity.
		    ConvertEntity(dr);
		}
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dr"></param>
		public VW_MonDeviceDynamicStateRecord(IDataReader dr)
		{
		    // Hashtable keys are case-sensitive by default, so the reader's column names must
		    // match the keys ConvertEntity asks for exactly. A repeated column name makes Add
		    // throw.
		    Hashtable hr = new Hashtable();
		    for(int i =0; i < dr.FieldCount;i++)
		    {
		        hr.Add(dr.GetName(i), dr[i]);
		    }
            ConvertEntity(hr);
		}
        /// <summary>
        /// 通过DataTable的数据集生成类的列表
        /// </summary>
        /// <param name="dt"></param>
        public static IList<VW_MonDeviceDynamicStateRecord> GetList(DataTable dt)
	    {
	        IList<VW_MonDeviceDynamicStateRecord> theDataList = new List<VW_MonDeviceDynamicStateRecord>();
		    // Creates one entity per DataTable row, in row order. Each row's values are copied
		    // into a fresh Hashtable, so no two entities share a lookup table.
		    for(int i = 0;i < dt.Rows.Count; i++)
		    {
                Hashtable dr = new Hashtable();
		        foreach(DataColumn dc in dt.Columns)
                {
                    dr.Add(dc.ColumnName,dt.Rows[i][dc.ColumnName]);
                }
		        theDataList.Add(new VW_MonDeviceDynamicStateRecord(dr));
		    }
	        return theDataList;
	    }
        /// <summary>
        /// 实体转换
        /// </summary>
        /// <param name="dr">树</param>
	    public void ConvertEntity(Hashtable dr)
	    {
	        try
	        {
                // A missing key throws on null.ToString, and a DBNull gives empty text that
                // Convert.ToInt32 rejects. Either way the exception is swallowed, and AutoID stays
                // 0 on a new object.
                this._autoid=Convert.ToInt32(dr["AutoID"].ToString());
	        }
	        catch{}
            try
            {
                // Unlike ToString, the cast turns a missing key into null without throwing. It
                // throws InvalidCastException for DBNull or for a non-string value such as a
                // number, and in those cases the catch leaves the field unchanged.
                this._devno=(string)dr["DevNo"];
            }
            catch{}
	        try
	        {
                this._stateid=Convert.ToInt32(dr["StateID"].ToString());
	        }
	        catch{}
	        try
	        {
                // The date is turned into text and parsed back under the current culture. A NULL
                // or missing value leaves DateTime.MinValue on a new object.
                this._cdatetime=Convert.ToDateTime(dr["CDateTime"].ToString());
	        }
	        catch{}
            try
            {
                // Remark, DevName, MapNo and StateName follow the same cast rule, so on a new
                // object a NULL cell leaves null rather than empty text.
                this._remark=(string)dr["Remark"];
            }
            catch{}
            try
            {
                this._devname=(string)dr["DevName"];
            }
            catch{}
	        try
	        {
                this._siteid=Convert.ToInt32(dr["SiteID"].ToString());
	        }
	        catch{}
	        try
	        {
                this._typeid=Convert.ToInt32(dr["TypeID"].ToString());
	        }
	        catch{}
	        try
	        {
                // NodeAddress, Address and PartAddress are converted independently, so a bad value
                // in one still lets the other two load.
                this._nodeaddress=Convert.ToInt32(dr["NodeAddress"].ToString());
	        }
	        catch{}
	        try
	        {
                this._address=Convert.ToInt32(dr["Address"].ToString());
	        }
	        catch{}
	        try
	        {
                this._partaddress=Convert.ToInt32(dr["PartAddress"].ToString());
	        }
	        catch{}
            try
            {
                this._mapno=(string)dr["MapNo"];
            }
            catch{}
            try
            {
                this._statename=(string)dr["StateName"];
            }
            catch{}
	        try
	        {
                this._moduleid=Convert.ToInt32(dr["ModuleID"].ToString());
	        }
	        catch{}
	        try
	        {
                // A bool value prints as True or False, which Convert.ToBoolean accepts. Any other
                // text throws, and IsView stays false.
                this._isview=Convert.ToBoolean(dr["IsView"].ToString());
	        }
	        catch{}
            try
            {
                // This is the last step. As with the other casts, a NULL VideoURL leaves null on a
                // new object rather than empty text.
                this._videourl=(string)dr["VideoURL"];
            }
            catch{}
	    }
		#endregion Model
		#region PublicEntity
		public virtual int AutoID
		{
			set{ _autoid=value;}
			get{return _autoid;}
		}
        /// <summary>
        /// 设备编号
        /// </summary>
        public virtual string DevNo
        {
            set { _devno = value; }
            get { return _devno; }
        }
        /// <summary>
        /// 状态ID
        /// </summary>
        public virtual int StateID
        {
            set { _stateid = value; }
            get { return _stateid; }
        }
        /// <summary>
        /// 状态变更时间
        /// </summary>
        public virtual DateTime CDateTime
        {
            set { _cdatetime = value; }
            get { return _cdatetime; }
        }
        /// <summary>
        /// 备注
        /// </summary>
        public virtual string Remark
        {
            set { _remark = value; }
            get { return _remark; }
        }
        /// <summary>
        /// 设备名称
        /// </summary>
        public virtual string DevName
        {
            set { _devname = value; }
            get { return _devname; }
        }
        /// <summary>
        /// 线路ID
        /// </summary>
        public virtual int SiteID
        {
            set { _siteid = value; }
            get { return _siteid; }
        }
        /// <summary>
        /// 设备类型数据ID
        /// </summary>
        public virtual int TypeID
        {
            set { _typeid = value; }
            get { return _typeid; }
        }
        /// <summary>
        /// 主节点地址
        /// </summary>
        public virtual int NodeAddress
        {
            set { _nodeaddress = value; }
            get { return _nodeaddress; }
        }
        /// <summary>
        /// 子节点地址
        /// </summary>
        public virtual int Address
        {
            set { _address = value; }
            get { return _address; }
        }
        /// <summary>
        /// 部件地址
        /// </summary>
        public virtual int PartAddress
        {
            set { _partaddress = value; }
            get { return _partaddress; }
        }
        /// <summary>
        /// 关联图元ID
        /// </summary>
        public virtual string MapNo
        {
            set { _mapno = value; }
            get { return _mapno; }
        }
        /// <summary>
        /// 状态名称
        /// </summary>
        public virtual string StateName
        {
            set { _statename = value; }
            get { return _statename; }
        }
        /// <summary>
        /// 所属模块
        /// </summary>
        public virtual int ModuleID
        {
            set { _moduleid = value; }
            get { return _moduleid; }
        }
        /// <summary>
        /// 是否可视
        /// </summary>
        public virtual bool IsView
        {
            set { _isview = value; }
            get { return _isview; }
        }
        /// <summary>
        /// 视频URL
        /// </summary>
        public virtual string VideoURL
        {
            set { _videourl = value; }
            get { return _videourl; }
        }
        #endregion PublicEntity
	}
}
