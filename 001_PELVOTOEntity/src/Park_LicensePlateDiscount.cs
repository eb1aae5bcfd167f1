/*
 * Holds one discount setting for a licence plate: a free period with start and end, a daily free
 * allowance in minutes, the last-use time, and creator and modifier IDs and times. It reads
 * columns by name straight from an IDataReader's current row or from a DataRow, with no Hashtable
 * step. Both constructors convert every column inside a single try block in a fixed order. The
 * first column that is missing or fails to parse stops loading, and every later field keeps its
 * default (0, null or DateTime.MinValue).
 */
using System;
using System.Data;

namespace PELVOTO.Entity
{
    /// <summary>
    ///车牌优惠配置：Park_LicensePlateDiscount 对象
    /// </summary>
    [Serializable]
    public class Park_LicensePlateDiscount
    {
        /// <summary>
        ///构造函数
        /// </summary>
        public Park_LicensePlateDiscount()
        {
        }

        /// <summary>
        /// 构造函数 (注释:根据SqlDataReader初始化对象)
        /// </summary>
        /// <param name="dr">SqlDataReader的参数</param>
        public Park_LicensePlateDiscount(IDataReader dr)
        {
            // Example: if EndDateTime is NULL, its ToString gives "" and Convert.ToDateTime
            // throws. AutoId, LicensePlate and StartDateTime are already set, while
            // EveryDayFreeTime stays 0 and all later fields stay at their defaults.
            try
            {
                _autoId=Convert.ToInt32(dr["AutoId"].ToString());
                _licensePlate=dr["LicensePlate"].ToString();
                _startDateTime=Convert.ToDateTime(dr["StartDateTime"].ToString());
                _endDateTime=Convert.ToDateTime(dr["EndDateTime"].ToString());
                _everyDayFreeTime=Convert.ToInt32(dr["EveryDayFreeTime"].ToString());
                // Optional columns are first checked for an empty or whitespace string, which is
                // what a DBNull yields. A null LastUseDateTime therefore leaves DateTime.MinValue
                // rather than ending the load.
                if (!string.IsNullOrWhiteSpace(dr["LastUseDateTime"].ToString())) _lastUseDateTime=Convert.ToDateTime(dr["LastUseDateTime"].ToString());
                // COperID is treated as nullable here while
                // NOperID is not, so a null NOperID ends loading at that point and MOperDateTime
                // is never read.
                if(!string.IsNullOrWhiteSpace(dr["COperID"].ToString())) _cOperID=Convert.ToInt32(dr["COperID"].ToString());
                if (!string.IsNullOrWhiteSpace(dr["COperDateTime"].ToString())) _cOperDateTime=Convert.ToDateTime(dr["COperDateTime"].ToString());
                _nOperID=Convert.ToInt32(dr["NOperID"].ToString());
                if (!string.IsNullOrWhiteSpace(dr["MOperDateTime"].ToString())) _mOperDateTime=Convert.ToDateTime(dr["MOperDateTime"].ToString());
            }
            catch
            {
            }
        }

        /// <summary>
        /// 构造函数 (注释:根据DataRow初始化对象)
        /// </summary>
        /// <param name="dr">DataRow的参数</param>
        public Park_LicensePlateDiscount(DataRow dr)
        {
            // Uses the same column order and single try as the reader constructor. A column name
            // missing from the row makes the DataRow indexer throw, which also ends loading at
            // that column.
            try
            {
                _autoId=Convert.ToInt32(dr["AutoId"].ToString());
                _licensePlate=dr["LicensePlate"].ToString();
                _startDateTime=Convert.ToDateTime(dr["StartDateTime"].ToString());
                _endDateTime=Convert.ToDateTime(dr["EndDateTime"].ToString());
                _everyDayFreeTime=Convert.ToInt32(dr["EveryDayFreeTime"].ToString());
                if(!string.IsNullOrWhiteSpace(dr["LastUseDateTime"].ToString())) _lastUseDateTime=Convert.ToDateTime(dr["LastUseDateTime"].ToString());
                // A null COperID is skipped here and leaves 0.
                if(!string.IsNullOrWhiteSpace(dr["COperID"].ToString())) _cOperID=Convert.ToInt32(dr["COperID"].ToString());
                if (!string.IsNullOrWhiteSpace(dr["COperDateTime"].ToString())) _cOperDateTime=Convert.ToDateTime(dr["COperDateTime"].ToString());
                // Here NOperID is optional, so a null leaves 0 and loading goes on to
                // MOperDateTime.
                if(!string.IsNullOrWhiteSpace(dr["NOperID"].ToString())) _nOperID=Convert.ToInt32(dr["NOperID"].ToString());
                if (!string.IsNullOrWhiteSpace(dr["MOperDateTime"].ToString())) _mOperDateTime=Convert.ToDateTime(dr["MOperDateTime"].ToString());
            }
            catch
            {
            }
            
        }

        #region Get Set  方法
        private int _autoId; //注释：流水号
        public virtual int AutoId
        {
            get { return _autoId; }
            set { _autoId = value; }
        }
        private String _licensePlate; //注释：车牌号
        public virtual String LicensePlate
        {
            get { return _licensePlate; }
            set { _licensePlate = value; }
        }
        private DateTime _startDateTime; //注释：免费开始时间
        public virtual DateTime StartDateTime
        {
            get { return _startDateTime; }
            set { _startDateTime = value; }
        }
        private DateTime _endDateTime; //注释：免费结束时间
        public virtual DateTime EndDateTime
        {
            get { return _endDateTime; }
            set { _endDateTime = value; }
        }
        /// <summary>
        /// Counted in minutes per day. It is also 0 when loading stopped before this column.
        /// </summary>
        private int _everyDayFreeTime; //注释：每天限制免费时间（单位-分钟）
        public virtual int EveryDayFreeTime
        {
            get { return _everyDayFreeTime; }
            set { _everyDayFreeTime = value; }
        }
        /// <summary>
        /// Stays DateTime.MinValue when the column is empty or whitespace, or when loading stopped
        /// earlier.
        /// </summary>
        private DateTime _lastUseDateTime; //注释：最后使用时间
        public virtual DateTime LastUseDateTime
        {
            get { return _lastUseDateTime; }
            set { _lastUseDateTime = value; }
        }
        private int _cOperID; //注释：创建人流水号
        public virtual int COperID
        {
            get { return _cOperID; }
            set { _cOperID = value; }
        }
        private DateTime _cOperDateTime; //注释：创建时间
        public virtual DateTime COperDateTime
        {
            get { return _cOperDateTime; }
            set { _cOperDateTime = value; }
        }
        /// <summary>
        /// Read from column NOperID, while the modification time comes from column MOperDateTime.
        /// </summary>
        private int _nOperID; //注释：修改人流水号
        public virtual int NOperID
        {
            get { return _nOperID; }
            set { _nOperID = value; }
        }
        private DateTime _mOperDateTime; //注释：修改时间
        public virtual DateTime MOperDateTime
        {
            get { return _mOperDateTime; }
            set { _mOperDateTime = value; }
        }
        #endregion
    }
}
