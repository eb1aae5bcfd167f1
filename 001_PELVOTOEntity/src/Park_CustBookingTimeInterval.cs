using System;
using System.Data;
using System.Globalization;

namespace PELVOTO.Entity
{
    /// <summary>
    /// 实体类Park_CustBookingTimeInterval
    /// </summary>
    [Serializable]
    public class Park_CustBookingTimeInterval
    {
        /// <summary>Initializes a new instance of the <see cref="Park_CustBookingTimeInterval"/> class.</summary>
        public Park_CustBookingTimeInterval()
        { }

        /// <summary>Initializes a new instance of the <see cref="Park_CustBookingTimeInterval"/> class.</summary>
        /// <param name="row">The row.</param>
        public Park_CustBookingTimeInterval(DataRow row)
        {
            // A DBNull AutoID maps to 0. TimeInterval, BeginTime and EndTime have no DBNull check,
            // so a null value there throws out of the constructor.
            this.AutoID = row["AutoID"] is DBNull ? 0 : Convert.ToInt32(row["AutoID"]);
            // Convert.ToString turns DBNull into an empty string, so TimeInterval is never null
            // when built from a row.
            this.TimeInterval = Convert.ToString(row["TimeInterval"]);
            this.BeginTime = Convert.ToDateTime(row["BeginTime"]);
            this.EndTime = Convert.ToDateTime(row["EndTime"]);
            // Creation and modification times stay null when the column is DBNull, unlike the
            // operator IDs, which fall back to 0.
            this.CDateTime = row["CDateTime"] is DBNull ? null : new Nullable<DateTime>(Convert.ToDateTime(row["CDateTime"]));
            this.COperID = row["COperID"] is DBNull ? 0 : Convert.ToInt32(row["COperID"]);
            this.LMDateTime = row["LMDateTime"] is DBNull ? null : new Nullable<DateTime>(Convert.ToDateTime(row["LMDateTime"]));
            this.LMOperID = row["LMOperID"] is DBNull ? 0 : Convert.ToInt32(row["LMOperID"]);
        }

        /// <summary>Initializes a new instance of the <see cref="Park_CustBookingTimeInterval"/> class.</summary>
        /// <param name="timeInterval">12:00-13:00</param>
        public Park_CustBookingTimeInterval(string timeInterval)
        {
            this.TimeInterval = timeInterval;
            string[] times = timeInterval.Split('-');
            DateTime ddt;
            // Both times are pinned to 1970-01-01 so that intervals compare by time of day only.
            // For "12:00", the parsed string is "1970-01-01 12:00:00".
            DateTime.TryParseExact(string.Format("1970-01-01 {0}:00", times[0]), "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture, DateTimeStyles.None, out ddt);
            // TryParseExact's result is not checked. A part that is not exactly "HH:mm" leaves ddt
            // at DateTime.MinValue, and that value is stored.
            this.BeginTime = ddt;
            DateTime.TryParseExact(string.Format("1970-01-01 {0}:00", times[1]), "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture, DateTimeStyles.None, out ddt);
            this.EndTime = ddt;
            // A new interval gets the same creation and modification time. The operator IDs are
            // left at 0.
            this.CDateTime = DateTime.Now;
            this.LMDateTime = this.CDateTime;
        }

        /// <summary>Initializes a new instance of the <see cref="Park_CustBookingTimeInterval"/> class.</summary>
        /// <param name="beginTime">The begin time.</param>
        /// <param name="endTime">The end time.</param>
        public Park_CustBookingTimeInterval(DateTime beginTime, DateTime endTime)
        {
            // The text is rebuilt from the times as "HH:mm-HH:mm", for example 08:30 and 09:00
            // give "08:30-09:00". The date parts of beginTime and endTime are kept in BeginTime
            // and EndTime but do not appear in the text.
            this.TimeInterval = string.Format("{0}-{1}", beginTime.ToString("HH:mm"), endTime.ToString("HH:mm"));
            this.BeginTime = beginTime;
            this.EndTime = endTime;
            this.CDateTime = DateTime.Now;
            this.LMDateTime = this.CDateTime;
        }

        /// <summary>Gets or sets the automatic ID.</summary>
        /// <value>The automatic ID.</value>
        public int AutoID { get; set; }

        /// <summary>Gets or sets the time interval.</summary>
        /// <value>The time interval.</value>
        public string TimeInterval { get; set; }

        /// <summary>Gets or sets the begin time.</summary>
        /// <value>The begin time.</value>
        public DateTime BeginTime { get; set; }

        /// <summary>Gets or sets the end time.</summary>
        /// <value>The end time.</value>
        public DateTime EndTime { get; set; }

        /// <summary>Gets or sets the c date time.</summary>
        /// <value>The c date time.</value>
        public DateTime? CDateTime { get; set; }

        /// <summary>Gets or sets the c oper ID.</summary>
        /// <value>The c oper ID.</value>
        public int COperID { get; set; }

        /// <summary>Gets or sets the l m date time.</summary>
        /// <value>The l m date time.</value>
        public DateTime? LMDateTime { get; set; }

        /// <summary>Gets or sets the l m oper ID.</summary>
        /// <value>The l m oper ID.</value>
        public int LMOperID { get; set; }
    }
}
