/*
 * Holds one user-group row: name, space type, space and reserved counts, the separation flag,
 * several charging settings and audit data. The Hashtable constructor, the IDataReader constructor
 * and GetList all pass a column-name Hashtable to ConvertEntity. Most fields load in separate try
 * blocks that leave a field untouched when its column fails. ReserveCount instead falls back to 0,
 * and the modification fields are nullable, so a DBNull there leaves them null on a new instance.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;

namespace PELVOTO.Entity
{
	/// <summary>
	/// 实体类Park_UserGroupM 。(属性说明自动提取数据库字段的描述信息)
	/// </summary>
	[Serializable]
	public class Park_UserGroupM
	{
		#region 与数据库映射属性		

		private int _groupid;

		/// <summary>
		/// 小区ID
		/// </summary>
		public virtual int GroupID
		{
			get { return _groupid; }
			set { _groupid = value; }
		}

		private string _groupname;

		/// <summary>
		/// 小区名
		/// </summary>
		public virtual string GroupName
		{
			get { return _groupname; }
			set { _groupname = value; }
		}

		private int _grouptypeid;

		/// <summary>
		/// 车位类型
		/// </summary>
		public virtual int GroupTypeID
		{
			get { return _grouptypeid; }
			set { _grouptypeid = value; }
		}

		private int _groupberth;

		/// <summary>
		/// 车位数
		/// </summary>
		public virtual int GroupBerth
		{
			get { return _groupberth; }
			set { _groupberth = value; }
		}

        private int _reserveCount;

        /// <summary>
        /// 预留车数量
        /// </summary>
        public virtual int ReserveCount
        {
            get { return _reserveCount; }
            set { _reserveCount = value; }
        }

		/// <summary>
		/// A bool read with Convert.ToBoolean on the value's text. "True" or "False" from a bit
		/// column read as bool loads, but the text of an integer 1 throws and leaves the field
		/// false on a new instance.
		/// </summary>
		private bool _masterslave;

		/// <summary>
		/// 固定车和流动车是否分离 0 否 1是
		/// </summary>
		public virtual bool MasterSlave
		{
			get { return _masterslave; }
			set { _masterslave = value; }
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

		private int? _lmoperid;

		/// <summary>
		/// 修改人ID
		/// </summary>
		public virtual int? LMOperID
		{
			get { return _lmoperid; }
			set { _lmoperid = value; }
		}

		private DateTime? _lmdatetime;

		/// <summary>
		/// 修改时间
		/// </summary>
		public virtual DateTime? LMDateTime
		{
			get { return _lmdatetime; }
			set { _lmdatetime = value; }
		}
        /// <summary>
        /// 超出计费
        /// </summary>
        private int _outnumberChargeCarType;
        /// <summary>
        /// These four properties are not virtual, unlike the mapped ones above, so a subclass
        /// cannot override them.
        /// </summary>
        public int OutnumberChargeCarType { 
            get => _outnumberChargeCarType;
            set => _outnumberChargeCarType = value; 
        }

        /// <summary>
        /// 正常计费
        /// </summary>
        private int _normalChargeCarType;
        public int NormalChargeCarType { 
            get => _normalChargeCarType; 
            set => _normalChargeCarType = value; 
        }
        /// <summary>
        /// 按小区车流量
        /// </summary>
        private int _teamChargeByGroup;
        public int TeamChargeByGroup { 
            get => _teamChargeByGroup; 
            set => _teamChargeByGroup = value; 
        }

        /// <summary>
        /// 计费时长限制
        /// </summary>
        private int _maxChargeOfMonth;
        public int MaxChargeOfMonth { 
            get => _maxChargeOfMonth; 
            set => _maxChargeOfMonth = value; 
        }

        #endregion


        public Park_UserGroupM()
		{}

        public Park_UserGroupM(Hashtable dr)
        {
            ConvertEntity(dr);
        }
        /// <summary>
        /// Copies only the reader's current row, so Read() must have returned true; duplicate
        /// column names make Hashtable.Add throw, and that exception is not caught.
        /// </summary>
        public Park_UserGroupM(IDataReader dr)
        {
            Hashtable dict = new Hashtable();
            for (int i = 0; i < dr.FieldCount; i++)
            {
                dict.Add(dr.GetName(i), ((IDataRecord)dr)[i]);
            }
            ConvertEntity(dict);
        }

        /// <summary>
        /// One entity per DataRow in order; an empty table gives an empty list.
        /// </summary>
        public static IList<Park_UserGroupM> GetList(DataTable dt)
        {

            IList<Park_UserGroupM> list = new List<Park_UserGroupM>();

            for (int i = 0; i < dt.Rows.Count; i++)
            {
                Hashtable dict = new Hashtable();
                foreach (DataColumn dr in dt.Columns)
                {
                    dict.Add(dr.ColumnName, dt.Rows[i][dr.ColumnName]);
                }
                list.Add(new Park_UserGroupM(dict));
            }
            return list;
        }

        public void ConvertEntity(Hashtable dr)
        {
            try { _groupid = Convert.ToInt32(dr["GroupID"].ToString()); }
            catch { }
            try { _groupname = (string)dr["GroupName"]; }
            catch { }
            try { _grouptypeid = Convert.ToInt32(dr["GroupTypeID"].ToString()); }
            catch { }
            try { _groupberth = Convert.ToInt32(dr["GroupBerth"].ToString()); }
            catch { }
            // Needs no try block, because Convert.ToString gives an empty string for both a
            // missing key and DBNull. TryParse then fails and the field becomes 0, so unlike the
            // other fields a bad column resets it rather than keeping the old value. A value "12"
            // loads as 12.
            _reserveCount = int.TryParse(Convert.ToString(dr["ReserveCount"]), out _reserveCount) ? _reserveCount : 0;
            try { _masterslave = Convert.ToBoolean(dr["MasterSlave"].ToString()); }
            catch { }
            try { _remark = (string)dr["Remark"]; }
            catch { }
            try { _coperid = Convert.ToInt32(dr["COperID"].ToString()); }
            catch { }
            // Converts the boxed value itself rather than its text: a DateTime passes through with
            // full precision, a missing key gives DateTime.MinValue, and DBNull throws and is
            // swallowed.
            try { _cdatetime = Convert.ToDateTime(dr["CDateTime"]); }
            catch { }
            // A DBNull's text does not parse, so the nullable field stays null on a new instance.
            try { _lmoperid = Convert.ToInt32(dr["LMOperID"].ToString()); }
            catch { }
            // An unboxing cast that succeeds only for a boxed DateTime; DBNull or a missing key
            // throws, and the field keeps its current value.
            try { _lmdatetime = (DateTime)dr["LMDateTime"]; }
            catch { }
            try { _outnumberChargeCarType = Convert.ToInt32(dr["OutnumberChargeCarType"].ToString()); }
            catch { }
            try { _normalChargeCarType = Convert.ToInt32(dr["NormalChargeCarType"].ToString()); }
            catch { }
            try { _teamChargeByGroup = Convert.ToInt32(dr["TeamChargeByGroup"].ToString()); }
            catch { }
            try { _maxChargeOfMonth = Convert.ToInt32(dr["MaxChargeOfMonth"].ToString()); }
            catch { }
        }
    }
}
