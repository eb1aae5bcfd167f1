using System;
using System.Web;

namespace PELVOTO.WebUI.Business.ParkCalendar
{
    /// <summary>
    /// One calendar day with its holiday and adjustment flags, used for tariff scheduling.
    /// </summary>
    public class CustomDateTime
    {
        private DateTime _DateTime = new DateTime();
        /// <summary>
        /// 具体哪天
        /// </summary>
        public DateTime DateTime
        {
            get { return _DateTime;}
            set { _DateTime = value;}
        }
        private int _DayType = 0;//0工作日 1假日
        /// <summary>
        /// 0为工作日 1为假日
        /// </summary>
        public int DayType
        {
            get { return _DayType; }//0工作日 1假日
            set { _DayType = value;}
        }
        private int _DayFixType = 0;//0不调整 1为调整
        public int DayFixType//0不调整 1为调整
        {
            get { return _DayFixType; }//0不调整 1为调整
            set { _DayFixType = value; }
        }
        /// <summary>
        /// 构造方法生成
        /// </summary>
        /// <param name="date"></param>
        public CustomDateTime(DateTime date)
        {
            //如果是星期六，星期天则显示为假日 并将假日判定为调整日
            if (date.DayOfWeek == DayOfWeek.Saturday || date.DayOfWeek == DayOfWeek.Sunday)
            {
                // Weekends are marked as adjusted holidays by default, while weekdays keep both
                // flags at zero.
                DayFixType = 1;
                DayType = 1;
            }
            
            
            // The date is stored as passed, including any time of day.
            DateTime = date;
        }
    }
}
