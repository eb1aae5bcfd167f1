/*
 * Serves parking-area data to callers of AreaService by passing every request to a single AreaDao.
 * That DAO is fetched from ObjectFactory on first use and then kept for the object's lifetime. Two
 * families of lookups sit side by side. AreaModel records are keyed by integer site IDs, and
 * AreaParamsModel records are keyed by string area numbers, each family with its own version
 * query. Apart from the time-based space lookup, every method returns the DAO result unchanged, so
 * null, empty-list and error behaviour is whatever AreaDao gives.
 */
using System;
using System.Collections.Generic;

using tordenia.os.Common;
using tordenia.os.Util;

namespace tordenia.os.Park.Area
{
	/// <summary>
	/// AreaBusinessLogical 的摘要说明。
	/// </summary>
	public class AreaBusiness : AreaService
	{
		/// <summary>
		/// Cached DAO; it stays null until the AreaDao property is first read, so constructing this
		/// class does no data-access work.
		/// </summary>
		private AreaDao _areaDao;
		/// <summary>
		/// Every method reaches the DAO through this property rather than the field, which
		/// guarantees the lazy creation has already run.
		/// </summary>
		private AreaDao AreaDao
		{
			get
			{
				if (_areaDao == null)
				{
					// ObjectFactory decides which concrete AreaDao is supplied; this class depends
					// only on the AreaDao type.
					_areaDao = ObjectFactory.GetDao<AreaDao>();
				}
				return _areaDao;
			}
		}
		/// <summary>
		/// 获取车场区域数据版本
		/// </summary>
		/// <returns></returns>
		public int GetAreaVersion()
		{
			return AreaDao.GetAreaVersion();
		}

		/// <summary>
		///  获取车场区域信息
		/// </summary>
		/// <param name="siteID">车场编号</param>
		/// <returns></returns>
		public AreaModel GetArea(int siteID)
		{
			return AreaDao.GetArea(siteID);
		}

		/// <summary>
		///  获取车场子区域列表
		/// </summary>
		/// <param name="pSiteID">上级车场编号</param>
		/// <returns></returns>
		public List<AreaModel> GetAreaListByPSiteID(int pSiteID)
		{
			return AreaDao.GetAreaListByPSiteID(pSiteID);
		}

		/// <summary>
		///  获取整个的车场列表
		/// </summary>
		/// <returns></returns>
		public List<AreaModel> GetAreaList()
		{
			return AreaDao.GetAreaList();
		}



		/// <summary>
		/// 获取车场区域数据版本
		/// </summary>
		/// <returns></returns>
		public int GetAreaParamsVersion()
		{
			return AreaDao.GetAreaParamsVersion();
		}

		/// <summary>
		///  获取车场区域信息
		/// </summary>
		/// <param name="areaNo">车场编号</param>
		/// <returns></returns>
		public AreaParamsModel GetAreaParamsByNo(string areaNo)
		{
			return AreaDao.GetAreaParamsByNo(areaNo);
		}

        /// <summary>
        ///  获取车场区域信息
        /// </summary>
        /// <param name="siteID">车场编号</param>
        /// <returns></returns>
        public AreaParamsModel GetAreaParamsBySiteID(int siteID)
        {
            return AreaDao.GetAreaParamsBySiteID(siteID);
        }

        /// <summary>
        ///  获取车场子区域列表
        /// </summary>
        /// <param name="pAreaNo">上级区域编号</param>
        /// <returns></returns>
        public List<AreaParamsModel> GetAreaParamsListByPAreaNo(string pAreaNo)
		{
			return AreaDao.GetAreaParamsListByPAreaNo(pAreaNo);
		}

		/// <summary>
		///  获取整个的车场列表
		/// </summary>
		/// <returns></returns>
		public List<AreaParamsModel> GetAreaParamsList()
		{
			return AreaDao.GetAreaParamsList();
		}

        public AreaParamsModel GetRealtimeSpaces()
		{
			return AreaDao.GetRealtimeSpaces();
		}

		public AreaRealtimeStallInfo GetRealtimeStallInfo()
		{
			return AreaDao.GetRealtimeStallInfo();
		}
        /// <summary>
        /// 获取指定时间点剩余车位数
        /// </summary>
        /// <param name="dt">指定时间点</param>
        /// <returns>剩余车位</returns>
        public AreaRealtimeStallInfo GetSpecificTimeSpaces(DateTime dt)
        {
           
            // An empty time means no historical point was requested, so the current snapshot from
            // GetRealtimeStallInfo is returned instead; any other time goes to the point-in-time
            // query.
            if (DateUtil.IsEmpty(dt))
            {
                return AreaDao.GetRealtimeStallInfo();
            }
            return AreaDao.GetSpecificTimeSpaces(dt);
        }



        public List<SurplusStallInfo> GetList()
        {
            return AreaDao.GetList();
        }


        /// <summary>
        /// 获取区域的停车车位详细信息
        /// </summary>
        /// <param name="areaId"></param>
        /// <returns></returns>
        public AreaRealtimeStallInfo GetAreaParkLotDetail(int areaId)
        {
           return AreaDao.GetAreaParkLotDetail(areaId);
        }

        /// <summary>
        /// 判断区域编号是否存在
        /// </summary>
        /// <param name="areaNo">区域编号</param>
        /// <returns>2存在</returns>
        public int GetAreaNo(string areaNo)
        {
            return AreaDao.GetAreaNo(areaNo);
        }

        public int GetParkLotNumber()
        {
            return AreaDao.GetParkLotNumber();
        }

    }

}
