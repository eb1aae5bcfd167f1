/*
 * Carries one discount log row: the operation performed, the plate and its discount window, the
 * optional activity and discount IDs, a status, and who acted and when. Unlike Park_YC_Discount,
 * which derives its two IDs from one colon-joined string on every read, this class stores
 * BusinessID and DiscountID directly as settable nullable ints. Its times are DateTime values
 * rather than the strings Park_YC_DisCountList uses.
 */
using System;
using System.Web;

namespace PELVOTO.WebUI.Business.ParkDiscount
{
    public class Park_YCDiscountLog
    {
        private static readonly char[] _SPLIT = new char[] { ':' };

        /// <summary>
        /// 自增列
        /// </summary>
        private long autoID;
        public long AutoID
        {
            get { return autoID; }
            set { autoID = value; }
        }

        /// <summary>
        /// 操作名称
        /// </summary>
        private string operationName;
        public string OperationName
        {
            get { return operationName; }
            set { operationName = value; }
        }

        /// <summary>
        /// 车牌号
        /// </summary>
        private string licensePlate;
        public string LicensePlate
        {
            get { return licensePlate; }
            set { licensePlate = value; }
        }

        /// <summary>
        /// 停车场优惠开始时间
        /// </summary>
        private DateTime startTime;
        /// <summary>
        /// DateTime is a value type, so an unset StartTime or EndTime reads as DateTime.MinValue
        /// rather than null; only OperTime can be null.
        /// </summary>
        public DateTime StartTime
        {
            get { return startTime; }
            set { startTime = value; }
        }

        /// <summary>
        /// 停车场优惠截止时间
        /// </summary>
        private DateTime endTime;
        public DateTime EndTime
        {
            get { return endTime; }
            set { endTime = value; }
        }

        /// <summary>
        /// 停车场优惠活动ID
        /// </summary>
        private int? businessID;
        /// <summary>
        /// Stays null until set. Copying from Park_YC_Discount gives null here whenever that
        /// record's BD string is null or empty.
        /// </summary>
        public int? BusinessID
        {
            get { return businessID; }
            set { businessID = value; }
        }

        /// <summary>
        /// 停车场优惠ID
        /// </summary>
        private int? discountID;
        public int? DiscountID
        {
            get { return discountID; }
            set { discountID = value; }
        }

        /// <summary>
        /// 状态
        /// </summary>
        private int status;
        public int Status
        {
            get { return status; }
            set { status = value; }
        }

        /// <summary>
        /// 操作员ID
        /// </summary>
        private Nullable<short> cOperID;
        /// <summary>
        /// A nullable short, so it holds IDs from -32768 to 32767 and is null when no operator was
        /// set.
        /// </summary>
        public Nullable<short> COperID
        {
            get { return cOperID; }
            set { cOperID = value; }
        }

        /// <summary>
        /// 操作时间
        /// </summary>
        private Nullable<DateTime> operTime;
        public Nullable<DateTime> OperTime
        {
            get { return operTime; }
            set { operTime = value; }
        }
    }
}
