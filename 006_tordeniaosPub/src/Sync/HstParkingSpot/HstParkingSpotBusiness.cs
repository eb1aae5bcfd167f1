using System.Collections.Generic;
using tordenia.os.Util;

namespace tordenia.os.Pub.Sync.HstParkingSpot
{
    /// <summary>
    /// Fetches the DAO from ObjectFactory on first use. That same instance is then reused for the
    /// life of this business object.
    /// Parking-spot lookup that creates its data-access object on first use.
    /// </summary>
    public class HstParkingSpotBusiness : HstParkingSpotService
    {
        private HstParkingSpotDao _hstParkingSpotDao;
        private HstParkingSpotDao HstParkingSpotDao
        {
            get
            {
                if (_hstParkingSpotDao == null)
                {
                    _hstParkingSpotDao = ObjectFactory.GetDao<HstParkingSpotDao>();
                }
                return _hstParkingSpotDao;
            }
        }

        public List<HstParkingSpotModel> GetList()
        {
            return this.HstParkingSpotDao.GetList();
        }
    }
}
