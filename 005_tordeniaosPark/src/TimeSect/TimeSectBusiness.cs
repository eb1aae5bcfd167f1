/*
 * Passes the time-section master lookup and the ParkYCDiscount insert and existence check straight
 * to a TimeSectDao and returns its results unchanged.
 */
using tordenia.os.Util;
 
using tordenia.os.Common;
 
using tordenia.os.Pub;

namespace tordenia.os.Park.TimeSect
{
	public class TimeSectBusiness : TimeSectService
	{
        private TimeSectDao _timeSectDao;

        private TimeSectDao TimeSectDao
        {
            get
            {
                // The DAO is obtained from ObjectFactory on first use and reused for later calls
                // on this instance.
                if (_timeSectDao == null)
                {
                    _timeSectDao = ObjectFactory.GetDao<TimeSectDao>();
                }
                return _timeSectDao;
            }
        }

        /// <summary>
        /// 取得 收费时段<para></para>
        /// </summary>
        public TimeSectModel GetTimeSectMaster(int groupID)
        {
            return TimeSectDao.GetTimeSectMaster(groupID);
        }

        public int InsertParkYCDiscount(ParkYCDiscountModel mo)
        {
            return TimeSectDao.InsertParkYCDiscount(mo);
        }

        public bool ExistsParkYCDiscount(string carNo, string start, string end)
        {
            return TimeSectDao.ExistsParkYCDiscount(carNo, start, end);
        }
	}
}
