/*
 * Represents one stored discount record with typed times and audit fields. Its activity and
 * discount IDs are not kept on their own but are derived on each read by splitting the single BD
 * string. BusinessID and DiscountID have getters only, so setting BD is the only way to change
 * them. The class is internal, so only code in the same assembly can use it.
 */
using System;
using System.Web;

namespace PELVOTO.WebUI.Business.ParkDiscount
{
    internal class Park_YC_Discount
    {
        /// <summary>
        /// Static and shared by both ID getters. Splitting on ':' puts the activity part at index 0
        /// and the discount part at index 1.
        /// </summary>
        private static readonly char[] _SPLIT = new char[] { ':' };

        private long autoID;

        /// <summary>
        /// 自增列
        /// </summary>
        public long AutoID
        {
            get { return autoID; }
            set { autoID = value; }
        }

        private string licensePlate;

        /// <summary>
        /// 车牌号
        /// </summary>
        public string LicensePlate
        {
            get { return licensePlate; }
            set { licensePlate = value; }
        }

        private DateTime startTime;

        /// <summary>
        /// 优惠开始时间
        /// </summary>
        public DateTime StartTime
        {
            get { return startTime; }
            set { startTime = value; }
        }

        private DateTime endTime;

        /// <summary>
        /// 优惠截止时间
        /// </summary>
        public DateTime EndTime
        {
            get { return endTime; }
            set { endTime = value; }
        }

        /// <summary>
        /// Combined key of the form activity:discount. For example, "12:7" gives BusinessID 12 and
        /// DiscountID 7, and anything after a second colon, as in "12:7:3", is ignored.
        /// </summary>
        private string bD;

        public string BD
        {
            get { return bD; }
            set { bD = value; }
        }

        /// <summary>
        /// 停车场优惠活动ID
        /// </summary>
        public int? BusinessID
        {
            get
            {
                // A null or empty BD yields null instead of parsing. A BD without a colon still
                // works here: "12" gives 12.
                if (!string.IsNullOrEmpty(BD))
                {
                    // Parsed again on every read with no caching. A non-numeric part such as "a:7"
                    // makes int.Parse throw FormatException.
                    return int.Parse(BD.Split(_SPLIT)[0]);
                }
                else
                    return null;
            }
        }
        /// <summary>
        /// 停车场优惠ID
        /// </summary>
        public int? DiscountID
        {
            get
            {
                // Same empty check as BusinessID. A BD with no colon, such as "12", splits into
                // one element, so index 1 throws IndexOutOfRangeException.
                if (!string.IsNullOrEmpty(BD))
                {
                    return int.Parse(BD.Split(_SPLIT)[1]);
                }
                else
                    return null;
            }
        }

        private int status;

        /// <summary>
        /// 状态
        /// </summary>
        public int Status
        {
            get { return status; }
            set { status = value; }
        }

        /// <summary>
        /// A nullable short like the log's operator ID, so values outside -32768 to 32767 cannot be
        /// held; MOperID is the same.
        /// </summary>
        private Nullable<short> cOperID;

        /// <summary>
        /// 创建人ID
        /// </summary>
        public Nullable<short> COperID
        {
            get { return cOperID; }
            set { cOperID = value; }
        }

        private Nullable<DateTime> cDateTime;

        /// <summary>
        /// 创建时间
        /// </summary>
        public Nullable<DateTime> CDateTime
        {
            get { return cDateTime; }
            set { cDateTime = value; }
        }

        private Nullable<short> mOperID;

        /// <summary>
        /// 修改人ID
        /// </summary>
        public Nullable<short> MOperID
        {
            get { return mOperID; }
            set { mOperID = value; }
        }

        private Nullable<DateTime> mDateTime;

        /// <summary>
        /// 修改时间
        /// </summary>
        public Nullable<DateTime> MDateTime
        {
            get { return mDateTime; }
            set { mDateTime = value; }
        }

        private Nullable<bool> onlyOne;

        public Nullable<bool> OnlyOne
        {
            get { return onlyOne; }
            set { onlyOne = value; }
        }



        /// <summary>
        /// A plain bool, so a new record starts with UploadStatus false until it is set.
        /// </summary>
        private bool uploadStatus;

        public bool UploadStatus
        {
            get { return uploadStatus; }
            set { uploadStatus = value; }
        }

        private string name;

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        private string mobile;

        public string Mobile
        {
            get { return mobile; }
            set { mobile = value; }
        }

        private string comment;

        public string Comment
        {
            get { return comment; }
            set { comment = value; }
        }
    }
}
