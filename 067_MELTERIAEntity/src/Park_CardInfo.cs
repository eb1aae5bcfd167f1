/*
 * Maps one database row of card records into a serializable object with 35 properties. As in the
 * other entities, the data-reader constructor and GetList flatten a row into a Hashtable keyed by
 * column name, and ConvertEntity reads each known column by exact name, each inside its own try
 * block. The four date columns are treated differently from the plain fields: ExpiryDate,
 * SuspendDateTime, BasementExpiry and ClearDateTime are set to 1990-01-01 when the value is
 * earlier, missing or unparsable. As a result, after ConvertEntity none of them is null or earlier
 * than that day.
 */
namespace  MELTERIA.Entity
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Data;
    
    [Serializable]
    public class Park_CardInfo
    {
         /// <summary>
         /// Parsed from the text of the AutoID column. Like every int field here, it stays 0 on a
         /// new object when its column is missing, DBNull or not a whole number.
         /// </summary>
         private int _autoid;
        /// <summary>
        /// String columns such as CardNo are cast directly, so a missing column gives null. A
        /// DBNull value throws InvalidCastException, which is caught and also leaves null.
        /// </summary>
        private string _cardno;
        private int _parkcardtypeid;
        private int _parkcardstatusid;
        private int _cardgrouptype;
        private string _cardgroupname;
        private int _usergroupid;
        /// <summary>
        /// Nullable, so a row without a usable IsMasterCard keeps null. ConvertEntity assigns it
        /// only when Convert.ToBoolean accepts the text, that is True or False in any case.
        /// </summary>
        private System.Nullable<bool> _ismastercard = null;
        private string _alleyways;
        private int _cardgrade;
        private bool _reserved;
        private string _parkingarea;
        /// <summary>
        /// Parsed with Convert.ToDecimal from the column's own ToString text, both under the
        /// current culture; a failure leaves 0.
        /// </summary>
        private decimal _areatimeratio;
        private int _timegroupid;
        private int _grantid;
        /// <summary>
        /// Like Reserved, HasPsw, AllGrant and HasBasement, this is parsed with Convert.ToBoolean
        /// from text. A bit column reads as True or False and loads, while a 0 or 1 stored as a
        /// number fails and leaves false.
        /// </summary>
        private bool _ifowe;
        private string _photo;
        private int _colorid;
        private int _modelid;
        private int _brandid;
        /// <summary>
        /// Never left at DateTime.MinValue after ConvertEntity: any value before 1990-01-01, and
        /// any missing or unparsable one, becomes 1990-01-01.
        /// </summary>
        private DateTime _expirydate;
        /// <summary>
        /// AreaTime and MonthTariff are whole numbers, so a value stored with a fraction, such as
        /// 12.5, fails Int32 parsing and leaves 0.
        /// </summary>
        private int _areatime;
        private int _monthtariff;
        private bool _haspsw;
        private string _psw;
        /// <summary>
        /// Starts null, but ConvertEntity always assigns it either the parsed value or 1990-01-01,
        /// so only the parameterless constructor leaves it null.
        /// </summary>
        private System.Nullable<DateTime> _suspenddatetime = null;
        private bool _allgrant;
        private bool _hasbasement;
        /// <summary>
        /// Handled the same way as SuspendDateTime: it is null only on an object built without a
        /// row, and otherwise it is at least 1990-01-01.
        /// </summary>
        private System.Nullable<DateTime> _basementexpiry = null;
        private string _relatecardno;
        /// <summary>
        /// SumFree and CurFree are parsed separately, and nothing here ties CurFree to SumFree.
        /// </summary>
        private int _sumfree;
        private int _curfree;
        /// <summary>
        /// Null only on a parameterless-built object; ConvertEntity always gives it a date of
        /// 1990-01-01 or later.
        /// </summary>
        private System.Nullable<DateTime> _cleardatetime = null;
        private int _timeltdcartypeid;
        private int _storedltdCartypeid;
        
        /// <summary>
        /// Leaves the four nullable fields null and ExpiryDate at DateTime.MinValue, unlike the
        /// row-based constructors.
        /// </summary>
        public Park_CardInfo() { }

        public Park_CardInfo(Hashtable dr)
        {
            ConvertEntity(dr);
        }
        
        /// <summary>
        /// Takes the reader's current row only, so Read must have returned true first. Duplicate
        /// column names in the result make Hashtable.Add throw before ConvertEntity runs.
        /// </summary>
        public Park_CardInfo(IDataReader dr)
        {
            Hashtable ht = new Hashtable();
            for (int i = 0; i < dr.FieldCount; i++)
            {
                ht.Add(dr.GetName(i), dr[i]);
            }
            ConvertEntity(ht);
        }

        /// <summary>
        /// 将DataTable转换为List
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static IList<Park_CardInfo> GetList(DataTable dt)
        {
            IList<Park_CardInfo> curList = new List<Park_CardInfo>();
            // Copies each row's cells by column name into a fresh Hashtable and builds an entity
            // from it; zero rows return an empty list.
            for (int j = 0; j < dt.Rows.Count; j++)
            {
                Hashtable curHashtable = new Hashtable();
                foreach (DataColumn col in dt.Columns)
                { curHashtable.Add(col.ColumnName, dt.Rows[j][col.ColumnName]); }
                curList.Add(new Park_CardInfo(curHashtable));
            }
            return curList;
        }

        /// <summary>
        /// Returns its argument raised to no earlier than 2000-01-01. For example, a date in 1995
        /// becomes 2000-01-01, while 2000-01-01 itself or any later date comes back unchanged; it
        /// reads no field of the object.
        /// </summary>
        public DateTime ConvertDate(DateTime date)
        {
            DateTime dt = new DateTime(2000, 1, 1);
            // Strict less-than, so exactly midnight of 2000-01-01 passes through, and any time on
            // an earlier day is raised.
            if (date < dt)
                date = dt;
            return date;
        }
        
        /// <summary>
        /// 将Hashtable转换为实体类
        /// </summary>
        /// <param name="dr"></param>
        public void ConvertEntity(Hashtable dr)
        {
            //获取AutoID
            try { _autoid = Convert.ToInt32(dr["AutoID"].ToString()); }
            catch { }
            //获取CardNo
            try { _cardno = (String)dr["CardNo"]; }
            catch { }
            //获取ParkCardTypeID
            try { _parkcardtypeid = Convert.ToInt32(dr["ParkCardTypeID"].ToString()); }
            catch { }
            //获取ParkCardStatusID
            try { _parkcardstatusid = Convert.ToInt32(dr["ParkCardStatusID"].ToString()); }
            catch { }
            //获取CardGroupType
            try { _cardgrouptype = Convert.ToInt32(dr["CardGroupType"].ToString()); }
            catch { }
            //获取CardGroupName
            try { _cardgroupname = (String)dr["CardGroupName"]; }
            catch { }
            //获取UserGroupID
            try { _usergroupid = Convert.ToInt32(dr["UserGroupID"].ToString()); }
            catch { }
            //获取IsMasterCard
            try { _ismastercard = Convert.ToBoolean(dr["IsMasterCard"].ToString()); }
            catch { }
            //获取AlleyWays
            try { _alleyways = (String)dr["AlleyWays"]; }
            catch { }
            //获取CardGrade
            try { _cardgrade = Convert.ToInt32(dr["CardGrade"].ToString()); }
            catch { }
            //获取Reserved
            try { _reserved = Convert.ToBoolean(dr["Reserved"].ToString()); }
            catch { }
            //获取ParkingArea
            try { _parkingarea = (String)dr["ParkingArea"]; }
            catch { }
            //获取AreaTimeRatio
            try { _areatimeratio = Convert.ToDecimal(dr["AreaTimeRatio"].ToString()); }
            catch { }
            //获取TimeGroupID
            try { _timegroupid = Convert.ToInt32(dr["TimeGroupID"].ToString()); }
            catch { }
            //获取GrantID
            try { _grantid = Convert.ToInt32(dr["GrantID"].ToString()); }
            catch { }
            //获取IfOwe
            try { _ifowe = Convert.ToBoolean(dr["IfOwe"].ToString()); }
            catch { }
            //获取Photo
            try { _photo = (String)dr["Photo"]; }
            catch { }
            //获取ColorID
            try { _colorid = Convert.ToInt32(dr["ColorID"].ToString()); }
            catch { }
            //获取ModelID
            try { _modelid = Convert.ToInt32(dr["ModelID"].ToString()); }
            catch { }
            //获取BrandID
            try { _brandid = Convert.ToInt32(dr["BrandID"].ToString()); }
            catch { }
            //获取ExpiryDate
            try
            {
                // Parses the text form, so DBNull gives an empty string, which throws
                // FormatException and lands in the catch that sets 1990-01-01.
                _expirydate = Convert.ToDateTime(dr["ExpiryDate"].ToString());
                // A parsed value before 1990-01-01, for example one in 1900, is raised to
                // 1990-01-01; later values pass through unchanged.
                if (_expirydate < Convert.ToDateTime("1990-01-01"))
                {
                    _expirydate = Convert.ToDateTime("1990-01-01");
                }
            }
            catch
            { _expirydate = Convert.ToDateTime("1990-01-01"); }
            //获取AreaTime
            try { _areatime = Convert.ToInt32(dr["AreaTime"].ToString()); }
            catch { }
            //获取MonthTariff
            try { _monthtariff = Convert.ToInt32(dr["MonthTariff"].ToString()); }
            catch { }
            //获取HasPsw
            try { _haspsw = Convert.ToBoolean(dr["HasPsw"].ToString()); }
            catch { }
            //获取Psw
            try { _psw = (String)dr["Psw"]; }
            catch { }
            //获取SuspendDateTime
            try
            {
                // The target is nullable, but this assignment always yields a value, so the lifted
                // comparison below never meets null at this point.
                _suspenddatetime = Convert.ToDateTime(dr["SuspendDateTime"].ToString());
                if (_suspenddatetime < Convert.ToDateTime("1990-01-01"))
                {
                    _suspenddatetime = Convert.ToDateTime("1990-01-01");
                }
            }
            catch { _suspenddatetime = Convert.ToDateTime("1990-01-01"); }

            //获取AllGrant
            try { _allgrant = Convert.ToBoolean(dr["AllGrant"].ToString()); }
            catch { }
            //获取HasBasement
            try { _hasbasement = Convert.ToBoolean(dr["HasBasement"].ToString()); }
            catch { }
            //获取BasementExpiry
            try
            {
                // BasementExpiry gets the same floor. A missing column makes ToString throw
                // NullReferenceException, and the catch turns that into 1990-01-01 rather than
                // null.
                _basementexpiry = Convert.ToDateTime(dr["BasementExpiry"].ToString());
                if (_basementexpiry < Convert.ToDateTime("1990-01-01"))
                {
                    _basementexpiry = Convert.ToDateTime("1990-01-01");
                }
            }
            catch { _basementexpiry = Convert.ToDateTime("1990-01-01"); }
            //获取RelateCardNo
            try { _relatecardno = (String)dr["RelateCardNo"]; }
            catch { }
            //获取SumFree
            try { _sumfree = Convert.ToInt32(dr["SumFree"].ToString()); }
            catch { }
            //获取CurFree
            try { _curfree = Convert.ToInt32(dr["CurFree"].ToString()); }
            catch { }
            //获取ClearDateTime
            try
            {
                // ClearDateTime also ends at 1990-01-01 for an empty, missing or too-early value,
                // so a stored 1990-01-01 looks the same as an absent one.
                _cleardatetime = Convert.ToDateTime(dr["ClearDateTime"].ToString());
                if (_cleardatetime < Convert.ToDateTime("1990-01-01"))
                {
                    _cleardatetime = Convert.ToDateTime("1990-01-01");
                }
            }
            catch { _cleardatetime = Convert.ToDateTime("1990-01-01"); }
            //获取TimeLtdCarTypeID
            try { _timeltdcartypeid = Convert.ToInt32(dr["TimeLtdCarTypeID"].ToString()); }
            catch { }
            //获取StoredLtdCarTypeID
            try { _storedltdCartypeid = Convert.ToInt32(dr["StoredLtdCarTypeID"].ToString()); }
            catch { }
            
        }
        
        /// <summary>
        /// 自动增量
        /// </summary>
        public virtual int AutoID
        { get { return _autoid; } set { _autoid = value; } }

        /// <summary>
        /// 卡号
        /// </summary>
        public virtual string CardNo
        { get { return _cardno; } set { _cardno = value; } }

        /// <summary>
        /// 卡类型ID
        /// </summary>
        public virtual int ParkCardTypeID
        { get { return _parkcardtypeid; } set { _parkcardtypeid = value; } }

        /// <summary>
        /// 卡状态ID
        /// </summary>
        public virtual int ParkCardStatusID
        { get { return _parkcardstatusid; } set { _parkcardstatusid = value; } }

        /// <summary>
        /// 卡组类型
        /// </summary>
        public virtual int CardGroupType
        { get { return _cardgrouptype; } set { _cardgrouptype = value; } }

        /// <summary>
        /// 卡组名称
        /// </summary>
        public virtual string CardGroupName
        { get { return _cardgroupname; } set { _cardgroupname = value; } }

        /// <summary>
        /// Filled from the UserGroupID column and parsed as an int; a missing or DBNull value
        /// leaves 0.
        /// </summary>
        public virtual int UserGroupID
        { get { return _usergroupid; } set { _usergroupid = value; } }

        /// <summary>
        /// 是否总卡
        /// </summary>
        public virtual System.Nullable<bool> IsMasterCard
        { get { return _ismastercard; } set { _ismastercard = value; } }

        /// <summary>
        /// 可出入通道
        /// </summary>
        public virtual string AlleyWays
        { get { return _alleyways; } set { _alleyways = value; } }

        /// <summary>
        /// 级别
        /// </summary>
        public virtual int CardGrade
        { get { return _cardgrade; } set { _cardgrade = value; } }

        /// <summary>
        /// 是否预留卡
        /// </summary>
        public virtual bool Reserved
        { get { return _reserved; } set { _reserved = value; } }

        /// <summary>
        /// 车位号
        /// </summary>
        public virtual string ParkingArea
        { get { return _parkingarea; } set { _parkingarea = value; } }

        /// <summary>
        /// 车位时间比
        /// </summary>
        public virtual decimal AreaTimeRatio
        { get { return _areatimeratio; } set { _areatimeratio = value; } }

        /// <summary>
        /// 时段组
        /// </summary>
        public virtual int TimeGroupID
        { get { return _timegroupid; } set { _timegroupid = value; } }

        /// <summary>
        /// 授权组
        /// </summary>
        public virtual int GrantID
        { get { return _grantid; } set { _grantid = value; } }

        /// <summary>
        /// 欠款标志
        /// </summary>
        public virtual bool IfOwe
        { get { return _ifowe; } set { _ifowe = value; } }

        /// <summary>
        /// 照片
        /// </summary>
        public virtual string Photo
        { get { return _photo; } set { _photo = value; } }

        /// <summary>
        /// 颜色
        /// </summary>
        public virtual int ColorID
        { get { return _colorid; } set { _colorid = value; } }

        /// <summary>
        /// 型号
        /// </summary>
        public virtual int ModelID
        { get { return _modelid; } set { _modelid = value; } }

        /// <summary>
        /// 品牌
        /// </summary>
        public virtual int BrandID
        { get { return _brandid; } set { _brandid = value; } }

        /// <summary>
        /// 有效期
        /// </summary>
        public virtual DateTime ExpiryDate
        { get { return _expirydate; } set { _expirydate = value; } }

        /// <summary>
        /// 允许时间(分钟)
        /// </summary>
        public virtual int AreaTime
        { get { return _areatime; } set { _areatime = value; } }

        /// <summary>
        /// 月卡单价
        /// </summary>
        public virtual int MonthTariff
        { get { return _monthtariff; } set { _monthtariff = value; } }

        /// <summary>
        /// 是否有密码(储值卡)
        /// </summary>
        public virtual bool HasPsw
        { get { return _haspsw; } set { _haspsw = value; } }

        /// <summary>
        /// 密码
        /// </summary>
        public virtual string Psw
        { get { return _psw; } set { _psw = value; } }

        /// <summary>
        /// 挂失时间
        /// </summary>
        public virtual System.Nullable<DateTime> SuspendDateTime
        { get { return _suspenddatetime; } set { _suspenddatetime = value; } }

        /// <summary>
        /// 随人授权
        /// </summary>
        public virtual bool AllGrant
        { get { return _allgrant; } set { _allgrant = value; } }

        /// <summary>
        /// 是否有附属车库
        /// </summary>
        public virtual bool HasBasement
        { get { return _hasbasement; } set { _hasbasement = value; } }

        /// <summary>
        /// 附属车库有效期
        /// </summary>
        public virtual System.Nullable<DateTime> BasementExpiry
        { get { return _basementexpiry; } set { _basementexpiry = value; } }

        /// <summary>
        /// 关连卡号
        /// </summary>
        public virtual string RelateCardNo
        { get { return _relatecardno; } set { _relatecardno = value; } }

        /// <summary>
        /// 免费总次数
        /// </summary>
        public virtual int SumFree
        { get { return _sumfree; } set { _sumfree = value; } }

        /// <summary>
        /// 剩余免费次数
        /// </summary>
        public virtual int CurFree
        { get { return _curfree; } set { _curfree = value; } }

        /// <summary>
        /// 清零时间
        /// </summary>
        public virtual System.Nullable<DateTime> ClearDateTime
        { get { return _cleardatetime; } set { _cleardatetime = value; } }

        /// <summary>
        /// 计时类汽车类型
        /// </summary>
        public virtual int TimeLtdCarTypeID
        { get { return _timeltdcartypeid; } set { _timeltdcartypeid = value; } }

        /// <summary>
        /// 储值类汽车类型
        /// </summary>
        public virtual int StoredLtdCarTypeID
        { get { return _storedltdCartypeid; } set { _storedltdCartypeid = value; } }

    }
}
