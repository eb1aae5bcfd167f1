/*
 * Holds one month of the park calendar: its number within the year and its weeks, kept in a list
 * that the constructor creates empty.
 */
using System.Collections.Generic;
using System.Web;

namespace PELVOTO.WebUI.Business.ParkCalendar
{
    public class Month
    {
        /// <summary>
        /// 每月的周集合
        /// </summary>
        private List<Week> _Weeks = null;
        /// <summary>
        /// 每月的周集合
        /// </summary>
        public List<Week> Weeks
        {
            get {return _Weeks;}
            set {_Weeks = value;}
        }
        /// <summary>
        /// 当年第几月
        /// </summary>
        private int _Mon = 0;
        /// <summary>
        /// 当年第几月
        /// </summary>
        public int Mon
        {
            get { return _Mon; }
            set { _Mon = value; }
        }
        /// <summary>
        /// 构造方法生成
        /// </summary>
        public Month()
        {
            // Starting empty rather than null lets callers add weeks straight away.
            Weeks = new List<Week>();
  
        }
    }
}
