/*
 * Builds an abnormal-data record from a Hashtable, from the current record of an IDataReader, or
 * from every row of a DataTable. The reader and table paths first copy each column into a
 * Hashtable keyed by column name, so all three end in ConvertEntity. ConvertEntity looks up fixed,
 * case-sensitive keys and fills the private fields, which the virtual properties return and set
 * unchanged. A bad value leaves its field at the default instead of raising an error.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;

namespace PELVOTO.Entity
{
	/// <summary>
	/// 异常数据
	/// </summary>
	[Serializable]
	public class Park_AbnormalData
	{
		#region Model
		/// <summary>
		/// Fields hold their type defaults (0, null, DateTime.MinValue) until ConvertEntity sets
		/// them, and they keep those defaults for any key it cannot read.
		/// </summary>
		private long _autoid;
		private string _workstationno;
		private int _controladdr;
		private DateTime _occurdatetime;
        private int _abnormaltype;
		private int _operid;
		private string _photo;
		private string _remark;
        private string _controllerno;
        private string _opername;
		#endregion Model

		#region 构造函数和转换
		public Park_AbnormalData()
		{
		}
		public Park_AbnormalData(Hashtable dr)
		{
		 	ConvertEntity(dr);
		}
        /// <summary>
        /// Reads only the reader's current record, so Read must already have returned true.
        /// Hashtable.Add throws ArgumentException if two columns share a name, as a join returning
        /// two AutoID columns would.
        /// </summary>
        public Park_AbnormalData(IDataReader dr)
		{
		 	Hashtable ht=new Hashtable();
            for (int i = 0; i < dr.FieldCount; i++)
			{
				ht.Add(dr.GetName(i), dr[i]);
			}
			ConvertEntity(ht); 
		}
		/// <summary>
		/// 将datatable转换为List
		/// </summary>
		/// <param name="dt"></param>
		/// <returns></returns>
		public static IList<Park_AbnormalData> GetList(DataTable dt)
		{
			// One entity per row, in row order; a table with no rows gives an empty list.
			IList<Park_AbnormalData> lst = new List<Park_AbnormalData>();
			for (int i = 0; i < dt.Rows.Count; i++)
			{
				Hashtable ht = new Hashtable();
				foreach (DataColumn dr in dt.Columns)
				{
					ht.Add(dr.ColumnName,dt.Rows[i][dr.ColumnName]);
				}
				lst.Add(new Park_AbnormalData(ht));
			}
		    return lst;
		}
		#endregion 构造函数

		#region 从hashtable中转换
		/// <summary>
		/// Each value is turned to text and parsed back inside its own empty catch. A missing key
		/// gives null and a NullReferenceException, and a DBNull or non-numeric value gives a
		/// FormatException; either way the field keeps what it held. For example, an AutoID of 42
		/// becomes 42, while "abc" leaves _autoid at 0. Calling this again on a filled object
		/// overwrites only the fields it can read.
		/// </summary>
		public void ConvertEntity(Hashtable dr)
		{
			try{_autoid=Convert.ToInt64(dr["AutoID"].ToString());}catch{}
			try{_workstationno=dr["WorkStationNo"].ToString();}catch{}
			try{_controladdr=Convert.ToInt32(dr["ControlAddr"].ToString());}catch{}
			try{_occurdatetime=Convert.ToDateTime(dr["OccurDateTime"].ToString());}catch{}
            try { _abnormaltype = Convert.ToInt32(dr["AbnormalType"].ToString()); } catch { }
			try{_operid=Convert.ToInt32(dr["OperID"].ToString());}catch{}
			try{_photo=dr["Photo"].ToString();}catch{}
			try{_remark=dr["Remark"].ToString();}catch{}
            try { _controllerno = dr["ControllerNo"].ToString(); }
            catch { }
            try { _opername = dr["OperName"].ToString(); }
            catch { }
		}
		#endregion 从hashtable中转换

		#region Public Properties
		public virtual long AutoID
		{
			get{ return _autoid; }
			set{ _autoid = value; }
		}
		/// <summary>
		/// 工作站编号
		/// </summary>
		public virtual string WorkStationNo
		{
			get{ return _workstationno; }
			set{ _workstationno = value; }
		}
		/// <summary>
		/// 控制器地址
		/// </summary>
		public virtual int ControlAddr
		{
			get{ return _controladdr; }
			set{ _controladdr = value; }
		}
		/// <summary>
		/// 发生时间
		/// </summary>
		public virtual DateTime OccurDateTime
		{
			get{ return _occurdatetime; }
			set{ _occurdatetime = value; }
		}
        /// <summary>
        /// 类型
        /// </summary>
        public virtual int AbnormalType
        {
            get { return _abnormaltype; }
            set { _abnormaltype = value; }
        }
		/// <summary>
		/// 操作员编号
		/// </summary>
		public virtual int OperID
		{
			get{ return _operid; }
			set{ _operid = value; }
		}
		/// <summary>
		/// 照片
		/// </summary>
		public virtual string Photo
		{
			get{ return _photo; }
			set{ _photo = value; }
		}
		/// <summary>
		/// 备注
		/// </summary>
		public virtual string Remark
		{
			get{ return _remark; }
			set{ _remark = value; }
		}

        /// <summary>
        /// 控制器编号
        /// </summary>
        public virtual string ControllerNo
        {
            get { return _controllerno; }
            set { _controllerno = value; }
        }
        /// <summary>
        /// 操作员姓名
        /// </summary>
        public virtual string OperName
        {
            get { return _opername; }
            set { _opername = value; }
        }
		#endregion Public Properties


	}
}
