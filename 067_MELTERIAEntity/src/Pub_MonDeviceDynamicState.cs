/*
 * Maps one row of live device-state data into an object, from a Hashtable, from the current row of
 * an IDataReader, or from every row of a DataTable through GetList. The reader constructor and
 * GetList both copy the columns into a Hashtable keyed by column name and pass it to
 * ConvertEntity, which fills the five private fields behind the properties. A column that is
 * missing or cannot be converted leaves its field at the value it already had, which on a new
 * object is the type default.
 */
using System;
using System.Collections;
using System.Data;
using System.Collections.Generic;
namespace MELTERIA.Entity
{
	/// 这个类是用来描述表在程序中的映射
	/// <summary>
    /// 备注：设备实时状态：Pub_MonDevStateReal
	/// </summary>
	[Serializable]
	public   class Pub_MonDeviceDynamicState
	{
		#region Model
		private int _autoid;
		private string _devno;
		private int _stateid;
		private DateTime _lmdatetime;
		private bool _isprimary;

		public Pub_MonDeviceDynamicState()
		{}
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dr">树</param>
		public Pub_MonDeviceDynamicState(Hashtable dr)
		{
		    ConvertEntity(dr);
		}
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dr"></param>
		public Pub_MonDeviceDynamicState(IDataReader dr)
		{
		    // Reads only the row the reader is positioned on, so Read must already have moved it
		    // to a row. Two result columns with the same name make Hashtable.Add throw
		    // ArgumentException.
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
        public static IList<Pub_MonDeviceDynamicState> GetList(DataTable dt)
	    {
	        IList<Pub_MonDeviceDynamicState> theDataList = new List<Pub_MonDeviceDynamicState>();
		    for(int i = 0;i < dt.Rows.Count; i++)
		    {
                Hashtable dr = new Hashtable();
		        foreach(DataColumn dc in dt.Columns)
                {
                    dr.Add(dc.ColumnName,dt.Rows[i][dc.ColumnName]);
                }
		        theDataList.Add(new Pub_MonDeviceDynamicState(dr));
		    }
	        return theDataList;
	    }
        /// <summary>
        /// 实体转换
        /// </summary>
        /// <param name="dr">树</param>
	    public void ConvertEntity(Hashtable dr)
	    {
	        // Each column has its own try block. A missing key throws when ToString is called on
	        // null, and a DBNull gives empty text that Convert.ToInt32 rejects. Either failure
	        // skips only that field, and the other columns still load.
	        try
	        {
                this._autoid=Convert.ToInt32(dr["AutoID"].ToString());
	        }
	        catch{}
            try
            {
                this._devno=dr["DevNo"].ToString();
            }
            catch{}
	        try
	        {
                this._stateid=Convert.ToInt32(dr["StateID"].ToString());
	        }
	        catch{}
	        try
	        {
                this._lmdatetime=Convert.ToDateTime(dr["LMDateTime"].ToString());
	        }
	        catch{}
	        try
	        {
                // Convert.ToBoolean accepts only the text True or False, in any case. A bool value
                // prints that way and converts, while text such as 1 throws and leaves the field
                // false.
                this._isprimary=Convert.ToBoolean(dr["IsPrimary"].ToString());
	        }
	        catch{}
	    }
		#endregion Model
		#region PublicEntity
        /// <summary>
        /// 编号
        /// </summary>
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
        /// 更新时间
        /// </summary>
        public virtual DateTime LMDateTime
        {
            set { _lmdatetime = value; }
            get { return _lmdatetime; }
        }
        /// <summary>
        /// 主要状态
        /// </summary>
        public virtual bool IsPrimary
        {
            set { _isprimary = value; }
            get { return _isprimary; }
        }
        #endregion PublicEntity
	}
}
