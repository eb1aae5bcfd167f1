namespace tordenia.os.Pub.Sync.HstParkingSpot
{
    using System.Collections.Generic;
    using tordenia.os.Util;

    /// <summary>
    /// Parking-spot lookup that creates its data-access object on first use.
    /// </summary>
    public class HstParkingSpotBusiness : HstParkingSpotService
    {
        private HstParkingSpotDao _hstParkingSpotDao;
        private HstParkingSpotDao HstParkingSpotDao
        {
            get 
            {
                // Lazy creation has no lock, so two threads may each build a DAO; the last one
                // assigned is kept.
                if (_hstParkingSpotDao == null)
                {
                    _hstParkingSpotDao = ObjectFactory.GetDao<HstParkingSpotDao>();
                }
                return _hstParkingSpotDao;
            }
        }

        public List<HstParkingSpotModel> GetList()
        {
            return HstParkingSpotDao.GetList();
        }
    }
}
