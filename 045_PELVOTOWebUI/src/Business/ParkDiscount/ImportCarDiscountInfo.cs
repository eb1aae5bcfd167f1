/*
 * Holds one car's discount entry as plain text fields plus one int flag. It does no validation or
 * parsing, so the start and end times stay as strings until some caller converts them.
 */
namespace PELVOTO.WebUI.Business.ParkDiscount
{
    public class ImportCarDiscountInfo
    {
        /// <summary>
        /// 车牌号
        /// </summary>
        private string carNo;
        public string CarNo
        {
            get { return carNo; }
            set { carNo = value; }
        }

        /// <summary>
        /// 优惠开始时间
        /// </summary>
        private string startTime;
        /// <summary>
        /// Kept as raw text with no format check, so an empty or malformed time passes through
        /// unchanged; EndTime behaves the same way.
        /// </summary>
        public string StartTime
        {
            get { return startTime; }
            set { startTime = value; }
        }

        /// <summary>
        /// 优惠截止时间
        /// </summary>
        private string endTime;
        public string EndTime
        {
            get { return endTime; }
            set { endTime = value; }
        }

        /// <summary>
        /// 是否当天有效
        /// </summary>
        private int onlyOne;
        /// <summary>
        /// Stored as an int, not the bool? that Park_YC_Discount and Park_YC_DisCountList use.
        /// Nothing here gives particular values a meaning, so whoever fills or reads it must agree
        /// on the encoding.
        /// </summary>
        public int OnlyOne
        {
            get { return onlyOne; }
            set { onlyOne = value; }
        }

        /// <summary>
        /// 机主姓名
        /// </summary>
        private string name;
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        /// <summary>
        /// 手机号码
        /// </summary>
        private string mobile;
        public string Mobile
        {
            get { return mobile; }
            set { mobile = value; }
        }

        /// <summary>
        /// 备注
        /// </summary>
        private string comment;
        public string Comment
        {
            get { return comment; }
            set { comment = value; }
        }
    }
}
