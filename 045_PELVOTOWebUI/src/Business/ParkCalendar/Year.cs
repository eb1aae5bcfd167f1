/*
 * Holds a year of the park calendar as a list of Month objects, created empty; nothing checks that
 * it holds twelve months or their order.
 */
using System.Collections.Generic;
using System.Web;

namespace PELVOTO.WebUI.Business.ParkCalendar
{
    public class Year
    {
        /// <summary>
        /// 一年中的第几月
        /// </summary>
        private List<Month> _Monthes = null;
        /// <summary>
        /// 一年中的第几月
        /// </summary>
        public List<Month> Monthes
        {
            get { return _Monthes; }
            set { _Monthes = value; }
        }
        /// <summary>
        /// 构造方法生成
        /// </summary>
        public Year()
        {
            Monthes = new List<Month>();
        }
    }
}
