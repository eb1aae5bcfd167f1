/*
 * Holds one week with a separate CustomDateTime slot for each weekday, Sunday first, instead of a
 * list. No constructor fills the slots, so every property stays null until a caller assigns it.
 */
using System.Web;

namespace PELVOTO.WebUI.Business.ParkCalendar
{
    public class Week1
    {
        /// <summary>
        /// Nothing ties a slot to its date's actual DayOfWeek, so the caller must put each day in
        /// the matching slot.
        /// </summary>
        private CustomDateTime _Sun;
        /// <summary>
        /// 星期日
        /// </summary>
        public CustomDateTime Sun
        {
            get { return _Sun; }
            set { _Sun = value; }
        }
        private CustomDateTime _Mon;
        /// <summary>
        /// 星期一
        /// </summary>
        public CustomDateTime Mon
        {
            get { return _Mon; }
            set { _Mon = value; }
        }
        private CustomDateTime _Tue;
        /// <summary>
        /// 星期二
        /// </summary>
        public CustomDateTime Tue
        {
            get { return _Tue; }
            set { _Tue = value; }
        }
        private CustomDateTime _Wed;
        /// <summary>
        /// 星期三
        /// </summary>
        public CustomDateTime Wed
        {
            get { return _Wed; }
            set { _Wed = value; }
        }
        private CustomDateTime _Thu;
        /// <summary>
        /// 星期四
        /// </summary>
        public CustomDateTime Thu
        {
            get { return _Thu; }
            set { _Thu = value; }
        }
        private CustomDateTime _Fri;
        /// <summary>
        /// 星期五
        /// </summary>
        public CustomDateTime Fri
        {
            get { return _Fri; }
            set { _Fri = value; }
        }
        /// <summary>
        /// When the CustomDateTime here was built from a Saturday date, its own constructor has
        /// already set DayType and DayFixType to 1.
        /// </summary>
        private CustomDateTime _Sat;
        /// <summary>
        /// 星期六
        /// </summary>
        public CustomDateTime Sat
        {
            get { return _Sat; }
            set { _Sat = value; }
        }
    }
}
