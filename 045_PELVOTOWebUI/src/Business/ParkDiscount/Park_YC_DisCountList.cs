/*
 * Holds one discount detail row in display form. Times, and the creating and modifying operators,
 * are names and strings rather than the IDs and DateTime values of Park_YC_Discount. Status is
 * kept both as an int and as text in StatusStr. Nothing here keeps the two in step, so whoever
 * fills the row must set both.
 */
using System;
using System.Web;


namespace PELVOTO.WebUI.Business.ParkDiscount
{
    /// <summary>
    /// 停车场优惠明细查询所需要的优惠信息实体类（给调用方减少参数传递压力，用实体传递参数）
    /// </summary>
    public class Park_YC_DisCountList
    {
        private long autoID;

        /// <summary>
        /// Defaults to 0 until assigned, so a row built without it cannot be told apart from one
        /// whose ID really is 0.
        /// </summary>
        public long AutoID
        {
            get { return autoID; }
            set { autoID = value; }
        }

        private string licensePlate;

        public string LicensePlate
        {
            get { return licensePlate; }
            set { licensePlate = value; }
        }

        private string startTime;

        /// <summary>
        /// Text rather than DateTime, so any date format is accepted here and nothing compares it
        /// with EndTime.
        /// </summary>
        public string StartTime
        {
            get { return startTime; }
            set { startTime = value; }
        }

        private string endTime;

        public string EndTime
        {
            get { return endTime; }
            set { endTime = value; }
        }

        private string businessName;

        public string BusinessName
        {
            get { return businessName; }
            set { businessName = value; }
        }

        private string discountName;

        public string DiscountName
        {
            get { return discountName; }
            set { discountName = value; }
        }

        private string operName;

        public string OperName
        {
            get { return operName; }
            set { operName = value; }
        }

        /// <summary>
        /// Pairs with OperName as MDateTime pairs with MOperName, mirroring the creator (C) and
        /// modifier (M) fields of Park_YC_Discount.
        /// </summary>
        private string cDateTime;

        public string CDateTime
        {
            get { return cDateTime; }
            set { cDateTime = value; }
        }

        private string mOperName;

        public string MOperName
        {
            get { return mOperName; }
            set { mOperName = value; }
        }

        private string mDateTime;

        public string MDateTime
        {
            get { return mDateTime; }
            set { mDateTime = value; }
        }

        /// <summary>
        /// Three states: true, false, or null when unset. ImportCarDiscountInfo carries the same
        /// idea as an int.
        /// </summary>
        private Nullable<bool> onlyOne;

        public Nullable<bool> OnlyOne
        {
            get { return onlyOne; }
            set { onlyOne = value; }
        }

        /// <summary>
        /// Also a nullable bool. None of the other discount classes here has a matching field to
        /// copy it from.
        /// </summary>
        private Nullable<bool> manyTime;

        public Nullable<bool> ManyTime
        {
            get { return manyTime; }
            set { manyTime = value; }
        }

        private int status;

        public int Status
        {
            get { return status; }
            set { status = value; }
        }

        /// <summary>
        /// Free text with no link to Status; setting one does not change the other.
        /// </summary>
        private string statusStr;

        public string StatusStr
        {
            get { return statusStr; }
            set { statusStr = value; }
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
