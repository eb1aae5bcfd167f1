/*
 * Holds one week as a list of CustomDateTime days, created empty by the constructor; nothing here
 * limits the list to seven entries.
 */
using System.Collections.Generic;
using System.Web;

namespace PELVOTO.WebUI.Business.ParkCalendar
{
    public class Week
    {
        private List<CustomDateTime> _Days = null;
        /// <summary>
        /// 每周的日期List
        /// </summary>
        public List<CustomDateTime> Days
        {
            get { return _Days; }
            set { _Days = value;}
        }
        /// <summary>
        /// 构造方法生成
        /// </summary>
        public Week()
        {
            Days = new List<CustomDateTime>();
        }
    }
}
