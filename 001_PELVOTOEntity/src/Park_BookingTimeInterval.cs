/*
 * Maps one DataRow onto a booking time interval and has no other logic. Columns that may be null
 * are checked for DBNull and replaced with 0, null or an empty string. BeginTime, EndTime,
 * CreateDate and CreateUserID are converted with no such check, so the row must supply them.
 */
using System;
using System.Linq;
using System.Data;

namespace PELVOTO.Entity
{
    /// <summary>
    /// 预约时间区间表
    /// </summary>
    [Serializable]
    public class Park_BookingTimeInterval
    {
        public Park_BookingTimeInterval()
        {
        }

        public Park_BookingTimeInterval(DataRow row)
        {
            // A DBNull AutoID or AvailibleCount becomes 0, so afterwards a stored null and a real
            // zero look the same.
            this.AutoID = row["AutoID"] is DBNull ? 0 : Convert.ToInt32((row["AutoID"]));
            this.AvailibleCount = row["AvailibleCount"] is DBNull ? 0 : Convert.ToInt32((row["AvailibleCount"]));
            // There is no DBNull check here: a null in any of these four columns makes Convert
            // throw InvalidCastException, and the constructor fails.
            this.BeginTime = Convert.ToDateTime((row["BeginTime"]));
            this.EndTime = Convert.ToDateTime((row["EndTime"]));
            this.CreateDate = Convert.ToDateTime((row["CreateDate"]));
            this.CreateUserID = Convert.ToInt32((row["CreateUserID"]));
            this.ModifyDate = row["ModifyDate"] is DBNull ? (DateTime?)null : Convert.ToDateTime(row["ModifyDate"]);
            this.ModifyUserID = row["ModifyUserID"] is DBNull ? (int?)null : Convert.ToInt32(row["ModifyUserID"]);
            this.TimeInterval = Convert.ToString(row["TimeInterval"]);
            // ModifyUser and CreateUser are the only optional columns. If the table lacks them,
            // the property stays null; if a column is present but DBNull, it becomes an empty
            // string. Every other column read here must exist, or the DataRow indexer throws
            // ArgumentException.
            if (row.Table.Columns.Contains("ModifyUser"))
                this.ModifyUser = row["ModifyUser"] is DBNull ? "" : Convert.ToString(row["ModifyUser"]);
            if (row.Table.Columns.Contains("CreateUser"))
                this.CreateUser = row["CreateUser"] is DBNull ? "" : Convert.ToString(row["CreateUser"]);
            this.Remark = row["Remark"] is DBNull ? "" : Convert.ToString(row["Remark"]);
        }

        /// <summary>
        ///自动编号
        ///</summary>
        public int AutoID { get; set; }

        /// <summary>
        /// 时间区间
        /// </summary>
        public string TimeInterval { get; set; }
        /// <summary>
        /// 开始时间
        /// </summary>
        public DateTime BeginTime { get; set; }
        /// <summary>
        /// 结束时间
        /// </summary>
        public DateTime EndTime { get; set; }
        /// <summary>
        /// 可预约个数
        /// </summary>
        public int AvailibleCount { get; set; }
        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime CreateDate { get; set; }
        /// <summary>
        /// 创建用户ID
        /// </summary>
        public int CreateUserID { get; set; }
        /// <summary>
        /// 修改时间
        /// </summary>
        public DateTime? ModifyDate { get; set; }
        /// <summary>
        /// 修改用户ID
        /// </summary>
        public int? ModifyUserID { get; set; }

        /// <summary>
        /// 创建人
        /// </summary>
        public string CreateUser { get; set; }
        /// <summary>
        /// 修改人
        /// </summary>
        public string ModifyUser { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string Remark { get; set; }
    }
}
