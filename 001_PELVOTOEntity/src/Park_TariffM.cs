/*
 * Carries one tariff row: area, car type, charge unit and mode, segment mode, free minutes, day
 * boundary, cap and generation state, plus creation and modification audit data. Rows arrive
 * through the Hashtable constructor, the IDataReader constructor or GetList for a DataTable, and
 * all three pass a column-name Hashtable to ConvertEntity. ConvertEntity fills each field in an
 * independent try block, so a bad or absent column affects only its own field.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;

namespace PELVOTO.Entity
{
	/// <summary>
	/// 实体类Park_TariffM 。(属性说明自动提取数据库字段的描述信息)
	/// </summary>
	[Serializable]
	public class Park_TariffM
	{
	#region 与数据库映射属性		
		
		private int _tariffid;

		/// <summary>
		/// 收费ID
		/// </summary>
		public virtual int TariffID
		{
			get { return _tariffid; }
			set { _tariffid = value; }
		}

		private string _areano;

		/// <summary>
		/// 区域编号
		/// </summary>
		public virtual string AreaNo
		{
			get { return _areano; }
			set { _areano = value; }
		}

		private int _chargeunit;

		/// <summary>
		/// 计费单位
		/// </summary>
		public virtual int ChargeUnit
		{
			get { return _chargeunit; }
			set { _chargeunit = value; }
		}

		private int _cartype;

		/// <summary>
		/// 车辆类型
		/// </summary>
		public virtual int CarType
		{
			get { return _cartype; }
			set { _cartype = value; }
		}

		private int _chargemode;

		/// <summary>
		/// 计算方式
		/// </summary>
		public virtual int ChargeMode
		{
			get { return _chargemode; }
			set { _chargemode = value; }
		}

		private int _timejumpmode;

		/// <summary>
		/// 分段计算模式
		/// </summary>
		public virtual int TimeJumpMode
		{
			get { return _timejumpmode; }
			set { _timejumpmode = value; }
		}

		/// <summary>
		/// Whole minutes parsed from the column text; a DBNull does not parse, so a new instance
		/// keeps 0 here and in FreeLeaveMinute.
		/// </summary>
		private int _freeparkingminute;

		/// <summary>
		/// 免费进场时间（分钟）
		/// </summary>
		public virtual int FreeParkingMinute
		{
			get { return _freeparkingminute; }
			set { _freeparkingminute = value; }
		}

		private int _freeleaveminute;

		/// <summary>
		/// 免费离场时间（分钟）
		/// </summary>
		public virtual int FreeLeaveMinute
		{
			get { return _freeleaveminute; }
			set { _freeleaveminute = value; }
		}

		/// <summary>
		/// Typed as a full DateTime, not only a time of day. It is parsed back from the value's
		/// text using the current culture, so any fraction of a second is lost on loading.
		/// </summary>
		private DateTime _midnight;

		/// <summary>
		/// 当日结束时间
		/// </summary>
		public virtual DateTime Midnight
		{
			get { return _midnight; }
			set { _midnight = value; }
		}

		private int _stayover;

		/// <summary>
		/// 是否过夜
		/// </summary>
		public virtual int StayOver
		{
			get { return _stayover; }
			set { _stayover = value; }
		}

		/// <summary>
		/// A string set by direct cast; this class does not interpret its contents.
		/// </summary>
		private string _weekend;

		/// <summary>
		/// 星期调整
		/// </summary>
		public virtual string WeekEnd
		{
			get { return _weekend; }
			set { _weekend = value; }
		}

		private string _remark;

		/// <summary>
		/// 备注
		/// </summary>
		public virtual string Remark
		{
			get { return _remark; }
			set { _remark = value; }
		}

		private int _coperid;

		/// <summary>
		/// 登记人ID
		/// </summary>
		public virtual int COperID
		{
			get { return _coperid; }
			set { _coperid = value; }
		}

		private DateTime _cdatetime;

		/// <summary>
		/// 登记时间
		/// </summary>
		public virtual DateTime CDateTime
		{
			get { return _cdatetime; }
			set { _cdatetime = value; }
		}

		private int _lmoperid;

		/// <summary>
		/// 修改人ID
		/// </summary>
		public virtual int LMOperID
		{
			get { return _lmoperid; }
			set { _lmoperid = value; }
		}

		private DateTime _lmdatetime;

		/// <summary>
		/// 修改时间
		/// </summary>
		public virtual DateTime LMDateTime
		{
			get { return _lmdatetime; }
			set { _lmdatetime = value; }
		}

		private int _isoverday;

		/// <summary>
		/// 该设置是否生效
		/// </summary>
		public virtual int IsOverDay
		{
			get { return _isoverday; }
			set { _isoverday = value; }
		}

		private int _maxcharge;

		/// <summary>
		/// 封顶价
		/// </summary>
		public virtual int MaxCharge
		{
			get { return _maxcharge; }
			set { _maxcharge = value; }
		}

		private DateTime _lastgentime;

		/// <summary>
		/// 对应时间段存储过程最后执行日期
		/// </summary>
		public virtual DateTime LastGenTime
		{
			get { return _lastgentime; }
			set { _lastgentime = value; }
		}

		/// <summary>
		/// Loaded with Convert.ToBoolean on the value's text, which accepts "True" or "False" in
		/// any letter case, as a bit column read as bool gives. A numeric 1 turns into "1", which
		/// throws and leaves the field unchanged. The same applies to NotUseMax24H.
		/// </summary>
		private bool _generated;

		/// <summary>
		/// 执行存储过程生产结果记录
		/// </summary>
		public virtual bool Generated
		{
			get { return _generated; }
			set { _generated = value; }
		}

		private int _uploadStatus;

		/// <summary>
		/// 上传状态
		/// </summary>
		public virtual int UploadStatus
		{
			get { return _uploadStatus; }
			set { _uploadStatus = value; }
		}
        /// <summary>
        /// 停车时长是否允许超过24小时，超过24小时的部分按最后时间段价值的24小时收取 （true：不允许）
        /// </summary>
        private bool _notUseMax24H;
        /// <summary>
        /// ConvertEntity sets this one through the virtual property rather than the field, so a
        /// subclass override of the setter runs during loading.
        /// </summary>
        public virtual bool NotUseMax24H { 
            get => _notUseMax24H;
            set => _notUseMax24H = value; 
        }
        #endregion


        public Park_TariffM()
		{}

        /// <summary>
        /// Keys are matched case-sensitively against the names in ConvertEntity, so a row
        /// dictionary must use the exact column spellings.
        /// </summary>
        public Park_TariffM(Hashtable dr)
        {
            ConvertEntity(dr);
        }
        /// <summary>
        /// Reads only the current row, so the caller must call Read() first; a duplicate column
        /// name makes Hashtable.Add throw, and that exception is not caught.
        /// </summary>
        public Park_TariffM(IDataReader dr)
        {
            Hashtable dict = new Hashtable();
            for (int i = 0; i < dr.FieldCount; i++)
            {
                dict.Add(dr.GetName(i), ((IDataRecord)dr)[i]);
            }
            ConvertEntity(dict);
        }

        /// <summary>
        /// One entity per DataRow in table order; an empty table yields an empty list.
        /// </summary>
        public static IList<Park_TariffM> GetList(DataTable dt)
        {

            IList<Park_TariffM> list = new List<Park_TariffM>();

            for (int i = 0; i < dt.Rows.Count; i++)
            {
                Hashtable dict = new Hashtable();
                foreach (DataColumn dr in dt.Columns)
                {
                    dict.Add(dr.ColumnName, dt.Rows[i][dr.ColumnName]);
                }
                list.Add(new Park_TariffM(dict));
            }
            return list;
        }

        /// <summary>
        /// Applies the row to this instance. Numeric, date and boolean fields whose column is
        /// missing, DBNull or unconvertible keep their current value, while string fields set by
        /// direct cast become null when the column is missing.
        /// </summary>
        public void ConvertEntity(Hashtable dr)
        {
            try { _tariffid = Convert.ToInt32(dr["TariffID"].ToString()); }
            catch { }
            // A missing key returns null, and null is assigned. DBNull throws
            // InvalidCastException, which is swallowed, so the field keeps its value. WeekEnd and
            // Remark follow the same pattern.
            try { _areano = (string)dr["AreaNo"]; }
            catch { }
            try { _chargeunit = Convert.ToInt32(dr["ChargeUnit"].ToString()); }
            catch { }
            try { _cartype = Convert.ToInt32(dr["CarType"].ToString()); }
            catch { }
            try { _chargemode = Convert.ToInt32(dr["ChargeMode"].ToString()); }
            catch { }
            try { _timejumpmode = Convert.ToInt32(dr["TimeJumpMode"].ToString()); }
            catch { }
            try { _freeparkingminute = Convert.ToInt32(dr["FreeParkingMinute"].ToString()); }
            catch { }
            try { _freeleaveminute = Convert.ToInt32(dr["FreeLeaveMinute"].ToString()); }
            catch { }
            try { _midnight = Convert.ToDateTime(dr["Midnight"].ToString()); }
            catch { }
            try { _stayover = Convert.ToInt32(dr["StayOver"].ToString()); }
            catch { }
            try { _weekend = (string)dr["WeekEnd"]; }
            catch { }
            try { _remark = (string)dr["Remark"]; }
            catch { }
            try { _coperid = Convert.ToInt32(dr["COperID"].ToString()); }
            catch { }
            try { _cdatetime = Convert.ToDateTime(dr["CDateTime"].ToString()); }
            catch { }
            try { _lmoperid = Convert.ToInt32(dr["LMOperID"].ToString()); }
            catch { }
            try { _lmdatetime = Convert.ToDateTime(dr["LMDateTime"].ToString()); }
            catch { }
            try { _isoverday = Convert.ToInt32(dr["IsOverDay"].ToString()); }
            catch { }
            // Parsed as a whole number, so a cap stored as 20 loads as 20, while text with a
            // decimal point throws and leaves the field unchanged.
            try { _maxcharge = Convert.ToInt32(dr["MaxCharge"].ToString()); }
            catch { }
            try { _lastgentime = Convert.ToDateTime(dr["LastGenTime"].ToString()); }
            catch { }
            try { _generated = Convert.ToBoolean(dr["Generated"].ToString()); }
            catch { }
            try { NotUseMax24H = Convert.ToBoolean(dr["NotUseMax24H"].ToString()); }
            catch { }
        }
    }
}
