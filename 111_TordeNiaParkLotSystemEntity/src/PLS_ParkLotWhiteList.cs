/*
 * Maps whitelist rows into PLS_ParkLotWhiteList objects, each pairing a parking-space number with
 * a license plate, enable and expiry times and a daily time window. Reader rows and DataTable rows
 * are copied into a Hashtable keyed by column name and handed to ConvertEntity. ConvertEntity
 * reads every column in its own try, so a missing or malformed value is skipped instead of failing
 * the row. Keyword and AutoIDs carry caller-supplied selection input and are never read from data.
 * The read-only properties at the end format the time window, status and download flag as text.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Data;

namespace TordeNia.ParkLotSystem.Entity
{
    /// <summary>
    /// 车辆白名单(子系统用)
    /// </summary>
    [Serializable]
    public class PLS_ParkLotWhiteList
    {
        public PLS_ParkLotWhiteList()
        {
            // Only this constructor sets the flag directly. The data-driven constructors rely on
            // ConvertEntity, which also leaves it non-null.
            DownloadStatus = false;
        }
        public PLS_ParkLotWhiteList(Hashtable dr)
        {
            ConvertEntity(dr);
        }
        public PLS_ParkLotWhiteList(IDataReader dr)
        {

            // Same column-name Hashtable copy as the map entity. The reader must sit on a row, and
            // a repeated column name makes Add throw ArgumentException.
            System.Collections.Hashtable myHashtable = new System.Collections.Hashtable();
            for (int i = 0; i < dr.FieldCount; i++)
            {
                myHashtable.Add(dr.GetName(i), dr[i]);
            }
            ConvertEntity(myHashtable);
        }

        /// <summary>
        /// 获取车位白名单
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static IList<PLS_ParkLotWhiteList> GetList(DataTable dt)
        {
            // Produces one entity per row in table order, and an empty table gives an empty list.
            // Because ConvertEntity swallows per-column failures, a bad row still yields an object
            // with some properties left at defaults.
            IList<PLS_ParkLotWhiteList> _list = new List<PLS_ParkLotWhiteList>();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                Hashtable hs = new Hashtable();
                foreach (DataColumn item in dt.Columns)
                {
                    hs.Add(item.ColumnName, dt.Rows[i][item.ColumnName]);
                }
                _list.Add(new PLS_ParkLotWhiteList(hs));
            }
            return _list;
        }
        /// <summary>
        /// 转化为实体
        /// </summary>
        /// <param name="dr"></param>
        public void ConvertEntity(Hashtable dr)
        {
            try
            {
                // Each column has its own try, so one bad value never stops the rest. AutoID is
                // parsed from its text form, which accepts any integer type or digit string.
                AutoID = Convert.ToInt32(dr["AutoID"].ToString());
            }
            catch
            { }
            try
            {
                // A NULL column becomes an empty string here, because DBNull.ToString returns one.
                // A missing key throws NullReferenceException, which is caught and leaves the
                // property null.
                ParkLotNo = dr["ParkLotNo"].ToString();
            }
            catch
            { }
            try
            {
                ParkLotName = dr["ParkLotName"].ToString();
            }
            catch
            { }
            try
            {
                LicensePlateNo = dr["LicensePlateNo"].ToString();
            }
            catch
            { }
            try
            {
                // A missing key gives DateTime.MinValue through Convert.ToDateTime(null). DBNull
                // throws and is caught, which keeps the current value, also DateTime.MinValue on a
                // new object.
                EnableDateTime = Convert.ToDateTime(dr["EnableDateTime"]);
            }
            catch
            { }
            try
            {
                ExpireDateTime = Convert.ToDateTime(dr["ExpireDateTime"]);
            }
            catch
            { }
            try
            {
                ValidTimeBegin = Convert.ToDateTime(dr["ValidTimeBegin"]);
            }
            catch
            { }
            try
            {
                ValidTimeEnd = Convert.ToDateTime(dr["ValidTimeEnd"]);
            }
            catch
            { }
            try
            {
                // A missing key gives 0 through Convert.ToInt32(null), and DBNull throws and is
                // skipped.
                Status = Convert.ToInt32(dr["Status"]);
            }
            catch
            { }
            try
            {
                // Accepts a bool, a number (nonzero is true) or the text "True"/"False", and a
                // missing key gives false. DBNull or any other text throws, and the catch then
                // stores false, so after ConvertEntity this is never null.
                DownloadStatus = Convert.ToBoolean(dr["DownloadStatus"]);
            }
            catch
            {
                DownloadStatus = false;
            }
            try
            {
                CreateDateTime = Convert.ToDateTime(dr["CreateDateTime"]);
            }
            catch
            { }
            try
            {
                UpdateDateTime = Convert.ToDateTime(dr["UpdateDateTime"]);
            }
            catch
            { }
            try
            {
                Remark = dr["Remark"].ToString();
            }
            catch
            { }
        }
        #region Model
        private int _autoid;
        private string _parklotno;
        private string _licenseplateno;
        private DateTime _enabledatetime;
        private DateTime _expiredatetime;
        private DateTime _validtimebegin;
        private DateTime _validtimeend;
        private int _status;
        /// <summary>
        /// Nullable, but every constructor here leaves it non-null, and DownloadStatusName reads
        /// null the same as false.
        /// </summary>
        private bool? _downloadstatus;
        private DateTime _createdatetime;
        private DateTime _updatedatetime;
        private string _remark;
        private string _parklotName;

        /// <summary>
        /// Autoid
        /// </summary>
        public virtual int AutoID
        {
            set { _autoid = value; }
            get { return _autoid; }
        }
        /// <summary>
        /// 车位编号
        /// </summary>
        public virtual string ParkLotNo
        {
            set { _parklotno = value; }
            get { return _parklotno; }
        }
        /// <summary>
        /// 车牌号码
        /// </summary>
        public virtual string LicensePlateNo
        {
            set { _licenseplateno = value; }
            get { return _licenseplateno; }
        }
        /// <summary>
        /// 启用时间
        /// </summary>
        public virtual DateTime EnableDateTime
        {
            set { _enabledatetime = value; }
            get { return _enabledatetime; }
        }
        /// <summary>
        /// 过期时间
        /// </summary>
        public virtual DateTime ExpireDateTime
        {
            set { _expiredatetime = value; }
            get { return _expiredatetime; }
        }
        /// <summary>
        /// 有效时间段开始
        /// </summary>
        public virtual DateTime ValidTimeBegin
        {
            set { _validtimebegin = value; }
            get { return _validtimebegin; }
        }
        /// <summary>
        /// 有效时间段结束
        /// </summary>
        public virtual DateTime ValidTimeEnd
        {
            set { _validtimeend = value; }
            get { return _validtimeend; }
        }
        /// <summary>
        /// 是否启用
        /// </summary>
        public virtual int Status
        {
            set { _status = value; }
            get { return _status; }
        }
        /// <summary>
        /// 探头端下传状态
        /// </summary>
        public virtual bool? DownloadStatus
        {
            set { _downloadstatus = value; }
            get { return _downloadstatus; }
        }
        /// <summary>
        /// 创建时间
        /// </summary>
        public virtual DateTime CreateDateTime
        {
            set { _createdatetime = value; }
            get { return _createdatetime; }
        }
        /// <summary>
        /// 最后修改时间
        /// </summary>
        public virtual DateTime UpdateDateTime
        {
            set { _updatedatetime = value; }
            get { return _updatedatetime; }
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
        /// 车位名称
        /// </summary>
        public string ParkLotName
        {
            get { return _parklotName; }
            set { _parklotName = value; }
        }
        #endregion Model
        #region  扩展


        /// <summary>
        /// Keyword and AutoIDs are filled only by callers, never by ConvertEntity, so they are null
        /// on every loaded entry.
        /// </summary>
        private string   _keyword;
        /// <summary>
        /// 关键字  传入用card/botno  ，用于下传
        /// </summary>
        public string Keyword
        {
            get { return _keyword; }
            set { _keyword = value; }
        }
        /// <summary>
        /// 白名单ID集合，用于按条件下传
        /// </summary>
        private List<string> _autoids;
        /// <summary>
        /// 白名单ID集合，用于按条件下传
        /// </summary>
        public List<string>  AutoIDs
        {
          get { return _autoids; }
            set { _autoids = value; }
        }

        #endregion


        #region ExtMethod
        /// <summary>
        /// 有效时间段string
        /// </summary>
        public string ValidTimeSpan
        {
            get
            {
                // Uses only the time of day, so a begin of 08:00 and an end of 18:30 on any dates
                // give "08:00--18:30". Unset values print as "00:00--00:00".
                return this.ValidTimeBegin.ToString("HH:mm") + "--" + this.ValidTimeEnd.ToString("HH:mm");
            }
        }

        /// <summary>
        /// 状态名称string
        /// </summary>
        public string StatusName
        {
            get
            {
                // Only Status 1 maps to the normal label. Any other value, including 0 or 2, shows
                // the deleted label.
                return this.Status == 1 ? "正常" : "删除";
            }
        }

        /// <summary>
        /// 下传状态string
        /// </summary>
        public string DownloadStatusName
        {
            get
            {
                string result;
                // Both null and false give the not-downloaded label, and only true gives the
                // downloaded one.
                if (!this.DownloadStatus.HasValue || !this.DownloadStatus.Value)
                    result = "未下传";
                else
                    result = "已下传";
                return result;
            }
        }
        #endregion
    }


}
