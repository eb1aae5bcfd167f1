/*
 * A serializable card record holding card numbers and IDs, the holder, material, type, status,
 * balance, four dates, web flags, the issuer and related-card fields. It can be built from a
 * Hashtable or from the current row of an IDataReader, and GetList turns every row of a DataTable
 * into one. All three paths put the columns into a Hashtable keyed by column name and pass it to
 * ConvertEntity. ConvertEntity writes the private fields directly, skips values it cannot convert,
 * and raises the four dates to a fixed floor.
 */
using System; 
using System.Collections;

namespace NORLALIX.Entity
{
	/// <summary>
	/// Pub_CardInfo
	/// </summary>
	[Serializable]
	public class Pub_CardInfo
	{
		/// <summary>
		/// Leaves the dates at DateTime.MinValue, below the floor that ConvertEntity enforces.
		/// </summary>
		public Pub_CardInfo()
		{}
		#region Model
		/// <summary>
		/// ConvertEntity assigns these backing fields directly, so subclass overrides of the
		/// virtual setters are not invoked during conversion.
		/// </summary>
		private long _autoid;
		private string _cardno;
		private string _cardid;
		private string _numno;
		private string _userno;
		private int _cardmaterial;
		private int _cardtype;
		private int _cardstatus;
		private decimal _cntbalance;
		private DateTime _issuedatetime;
		private DateTime _startdatetime;
		private DateTime _expirydatetime;
		private DateTime _changedatetime;
		private bool _webdel;
		private bool _webupdate;
		private int _issueoperid;
		private string _remark;
		private string _relatecardid;
		private string _relatecardno;
        private string _elevatorcardno;
        public Pub_CardInfo(Hashtable dr)
        {
            ConvertEntity(dr);
        }
        /// <summary>
        /// Reads only the row the reader is currently on, so Read must already have returned true.
        /// Hashtable.Add throws ArgumentException if two result columns share a name, and that
        /// exception is not caught.
        /// </summary>
        public Pub_CardInfo(System.Data.IDataReader dr)
        {
            Hashtable hs = new Hashtable();
            for (int i = 0; i < dr.FieldCount; i++)
            {
                hs.Add(dr.GetName(i), dr[i]);
            }
            ConvertEntity(hs);
        }
        /// <summary>
        /// 转成IList[Pub_CardInfo]
        /// </summary>
        /// <param name="dt">源数据表</param>
        public static System.Collections.Generic.IList<Pub_CardInfo> GetList(System.Data.DataTable dt)
        {
            // Builds a fresh Hashtable for each row, so a table with no rows yields an empty list,
            // and each row produces one entity in row order.
            System.Collections.Generic.IList<Pub_CardInfo> listEntity = new System.Collections.Generic.List<Pub_CardInfo>();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                Hashtable hs = new Hashtable();
                foreach (System.Data.DataColumn dr in dt.Columns)
                {
                    hs.Add(dr.ColumnName, dt.Rows[i][dr.ColumnName]);
                }
                listEntity.Add(new Pub_CardInfo(hs));
            }
            return listEntity;
        }
        /// <summary>
        /// Each field is converted in its own try block, so a failure skips only that field.
        /// Numbers go through ToString and Convert, so both a missing key and DBNull fail and leave
        /// the field unchanged. For example, "5" becomes 5.
        /// </summary>
        public void ConvertEntity(Hashtable dr)
        {
            // An unboxing cast succeeds only when the value is boxed as a long. An Int32 value
            // throws InvalidCastException, which is swallowed and leaves AutoID unchanged.
            try { _autoid = (long)dr["AutoID"]; }
            catch { }
            try { _cardno = (string)dr["CardNo"]; }
            catch { }
            try { _cardid = (string)dr["CardID"]; }
            catch { }
            try { _numno = (string)dr["NumNo"]; }
            catch { }
            try { _userno = (string)dr["UserNo"]; }
            catch { }
            // Values outside the Int32 range make Convert.ToInt32 throw OverflowException, which
            // is swallowed like any other failure.
            try { _cardmaterial = Convert.ToInt32(dr["CardMaterial"].ToString()); }
            catch { }
            try { _cardtype = Convert.ToInt32(dr["CardType"].ToString()); }
            catch { }
            try { _cardstatus = Convert.ToInt32(dr["CardStatus"].ToString()); }
            catch { }
            try { _cntbalance = Convert.ToDecimal(dr["CntBalance"].ToString()); }
            catch { }
            // Each date is parsed from its string form. It is raised to the floor parsed from the
            // literal when earlier, and set to that floor when parsing fails, so none of the four
            // dates is below it afterwards. For example, DateTime.MinValue and DBNull's empty
            // string both become the floor, and a later date is kept with fractional seconds
            // dropped.
            try
            {
                _issuedatetime = Convert.ToDateTime(dr["IssueDateTime"].ToString());
                if (_issuedatetime < Convert.ToDateTime("1990-01-01"))
                {
                    _issuedatetime = Convert.ToDateTime("1990-01-01");
                }
            }
            catch
            {
                _issuedatetime = Convert.ToDateTime("1990-01-01");
            }
            try
            {
                _startdatetime = Convert.ToDateTime(dr["StartDateTime"].ToString());
                if (_startdatetime < Convert.ToDateTime("1990-01-01"))
                {
                    _startdatetime = Convert.ToDateTime("1990-01-01");
                }
            }
            catch
            {
                _startdatetime = Convert.ToDateTime("1990-01-01");
            }
            try
            {
                _expirydatetime = Convert.ToDateTime(dr["ExpiryDateTime"].ToString());
                if (_expirydatetime < Convert.ToDateTime("1990-01-01"))
                {
                    _expirydatetime = Convert.ToDateTime("1990-01-01");
                }
            }
            catch
            {
                _expirydatetime = Convert.ToDateTime("1990-01-01");
            }
            try
            {
                _changedatetime = Convert.ToDateTime(dr["ChangeDateTime"].ToString());
                if (_changedatetime < Convert.ToDateTime("1990-01-01"))
                {
                    _changedatetime = Convert.ToDateTime("1990-01-01");
                }
            }
            catch
            {
                _changedatetime = Convert.ToDateTime("1990-01-01");
            }
            // Convert.ToBoolean on a string accepts only "True" or "False", in any case. A bit
            // column boxed as bool formats to one of those. A numeric 1 or 0 formats as "1" or
            // "0", fails, and leaves the flag unchanged.
            try { _webdel = Convert.ToBoolean(dr["WebDel"].ToString()); }
            catch { }
            try { _webupdate = Convert.ToBoolean(dr["WebUpdate"].ToString()); }
            catch { }
            try { _issueoperid = Convert.ToInt32(dr["IssueOperID"].ToString()); }
            catch { }
            // These are direct string casts: a missing key assigns null, while DBNull throws and
            // is swallowed, keeping the previous value.
            try { _remark = (string)dr["Remark"]; }
            catch { }
            try { _relatecardid = (string)dr["RelateCardID"]; }
            catch { }
            try { _relatecardno = (string)dr["RelateCardNo"]; }
            catch { }
            // Hashtable's default comparer is case-sensitive, so a column named elevatorcardno
            // would not match this key, and the field would be set to null.
            try { _elevatorcardno = (string)dr["ElevatorCardNo"]; }
            catch { }
            
        }
		/// <summary>
		/// 自动编号
		/// </summary>
		public virtual long AutoID
		{
			set{ _autoid=value;}
			get{return _autoid;}
		}
		/// <summary>
		/// 卡片十位卡号
		/// </summary>
		public virtual string CardNo
		{
			set{ _cardno=value;}
			get{return _cardno;}
		}
		/// <summary>
		/// 卡片物理ID
		/// </summary>
		public virtual string CardID
		{
			set{ _cardid=value;}
			get{return _cardid;}
		}
		/// <summary>
		/// 卡面号
		/// </summary>
		public virtual string NumNo
		{
			set{ _numno=value;}
			get{return _numno;}
		}
		/// <summary>
		/// 卡片持有人
		/// </summary>
		public virtual string UserNo
		{
			set{ _userno=value;}
			get{return _userno;}
		}
		/// <summary>
		/// 卡片材质
		/// </summary>
		public virtual int CardMaterial
		{
			set{ _cardmaterial=value;}
			get{return _cardmaterial;}
		}
		/// <summary>
		/// 卡类型
		/// </summary>
		public virtual int CardType
		{
			set{ _cardtype=value;}
			get{return _cardtype;}
		}
		/// <summary>
		///  卡状态
		/// </summary>
		public virtual int CardStatus
		{
			set{ _cardstatus=value;}
			get{return _cardstatus;}
		}
		/// <summary>
		/// 卡面值
		/// </summary>
		public virtual decimal CntBalance
		{
			set{ _cntbalance=value;}
			get{return _cntbalance;}
		}
		/// <summary>
		/// 办卡时间
		/// </summary>
		public virtual DateTime IssueDateTime
		{
			set{ _issuedatetime=value;}
			get{return _issuedatetime;}
		}
		/// <summary>
		/// 卡启用时间
		/// </summary>
		public virtual DateTime StartDateTime
		{
			set{ _startdatetime=value;}
			get{return _startdatetime;}
		}
		/// <summary>
		/// 卡失效时间
		/// </summary>
		public virtual DateTime ExpiryDateTime
		{
			set{ _expirydatetime=value;}
			get{return _expirydatetime;}
		}
		/// <summary>
		/// 最近更新时间
		/// </summary>
		public virtual DateTime ChangeDateTime
		{
			set{ _changedatetime=value;}
			get{return _changedatetime;}
		}
		/// <summary>
		/// WEB端表示是否在WEB端删除
		/// </summary>
		public virtual bool WebDel
		{
			set{ _webdel=value;}
			get{return _webdel;}
		}
		/// <summary>
		/// WEB端表示是否在WEB端修改
		/// </summary>
		public virtual bool WebUpdate
		{
			set{ _webupdate=value;}
			get{return _webupdate;}
		}
		/// <summary>
		/// 办卡人
		/// </summary>
		public virtual int IssueOperID
		{
			set{ _issueoperid=value;}
			get{return _issueoperid;}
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
		/// 关联卡号
		/// </summary>
		public virtual string RelateCardID
		{
			set{ _relatecardid=value;}
			get{return _relatecardid;}
		}
		/// <summary>
		/// 关联卡面号
		/// </summary>
		public virtual string RelateCardNo
		{
			set{ _relatecardno=value;}
			get{return _relatecardno;}
		}
		/// <summary>
		/// 电梯卡号
		/// </summary>
		public virtual string ElevatorCardNo
		{
			// Like every property here, this one is virtual and only reads or writes its field,
			// with no validation. Only ConvertEntity applies the date floor.
			set{ _elevatorcardno=value;}
			get{return _elevatorcardno;}
		}
		#endregion Model
	}
}
