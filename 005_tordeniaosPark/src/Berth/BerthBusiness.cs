/*
 * Serves berth, area-total, map and parking-lot requests by forwarding each call unchanged to one
 * of two data-access objects, adding no logic of its own. BerthDao handles berths, totals and PLS
 * parking-lot rows, and BerthMapDao handles map lookups. Each DAO is fetched from
 * ObjectFactory.GetDao the first time it is used and then kept for the life of the instance, so no
 * set-up call is needed before any method.
 */
using System.Collections.Generic;
using tordenia.os.Park.Berth;
using tordenia.os.Util;
using tordenia.os.Park.BerthStatus;

namespace tordenia.os.Park.Berth
{
    public class BerthBusiness : BerthService
    {
        /// <summary>
        /// Cached after the first GetDao call. If GetDao returned null, the getter would simply ask
        /// again on the next access.
        /// </summary>
        private BerthDao _berthDao;
        private BerthDao BerthDao
        {
            get
            {
                if (_berthDao == null)
                {
                    _berthDao = ObjectFactory.GetDao<BerthDao>();
                }
                return _berthDao;
            }
        }

        private BerthMapDao _berthMapDao;
        private BerthMapDao BerthMapDao
        {
            get
            {
                if (_berthMapDao == null)
                {
                    _berthMapDao = ObjectFactory.GetDao<BerthMapDao>();
                }
                return _berthMapDao;
            }
        }

        public BerthModel GetBerth(string berthNo)
        {
            return this.BerthDao.GetBerth(berthNo);
        }

        public List<ParkLotModel> GetBerths(List<string> berthNos)
        {
            return this.BerthDao.GetBerths(berthNos);
        }

        public List<BerthModel> GetBerthList(BerthConditionModel condition)
        {
            return this.BerthDao.GetBerthList(condition);
        }

        public BerthTotalModel GetBerthTotalByAreaNo(string areaNo)
        {
            return this.BerthDao.GetBerthTotalByAreaNo(areaNo);
        }

        public BerthTotalModel GetBerthTotalnBySiteID(int siteID)
        {
            return this.BerthDao.GetBerthTotalnBySiteID(siteID);
        }

        public List<BerthTotalModel> GetBerthTotalListByPAreaNo(string pAreaNo)
        {
            return this.BerthDao.GetBerthTotalListByPAreaNo(pAreaNo);
        }

        public BerthMapInfo GetBerthMapInfo(string mapNo)
        {
            return this.BerthMapDao.GetBerthMapInfo(mapNo);
        }

        /// <summary>
        /// This overload selects a map by its numeric auto ID instead of its map number.
        /// </summary>
        public BerthMapInfo GetBerthMapInfo(int autoId)
        {
            return this.BerthMapDao.GetBerthMapInfo(autoId);
        }



        /// <summary>
        /// Lists at most five parking lots whose upload status is unset.
        /// UpdateParkLotStatus(autoId, true) marks a lot so that later calls no longer list it.
        /// </summary>
        public List<ParkLotModel> GetPLSParkLotInfoList()
        {
            return this.BerthDao.GetPLSParkLotInfoList();
        }

        public int UpdateParkLotStatus(int autoId, bool status)
        {
            return this.BerthDao.UpdateParkLotStatus(autoId, status);
        }

    }
}
