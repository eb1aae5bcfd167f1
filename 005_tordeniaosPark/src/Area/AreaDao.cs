/*
 * Data-access contract for parking areas. It covers version queries and lookups for area records
 * and area parameters (by ID, number, site or parent number), realtime and point-in-time stall
 * counts, per-area status, lot detail and the park's lot total.
 */
using System;
using System.Collections.Generic;

namespace tordenia.os.Park.Area
{
	 	//AreaParams
		public interface AreaDao
		{

		    /// <summary>
		    /// Area records and area parameters are versioned independently; see
		    /// GetAreaParamsVersion.
		    /// </summary>
		    int GetAreaVersion();


            AreaModel GetArea(int siteID);


            List<AreaModel> GetAreaListByPSiteID(int pSiteID);


            List<AreaModel> GetAreaList();


            int GetAreaParamsVersion();


            AreaParamsModel GetAreaParams(int areaID);


            AreaParamsModel GetAreaParamsByNo(string areaNo);


            AreaParamsModel GetAreaParamsBySiteID(int siteID);


            List<AreaParamsModel> GetAreaParamsListByPAreaNo(string pAreaNo);


            List<AreaParamsModel> GetAreaParamsList();
            //获取实时空余车位数
            AreaParamsModel GetRealtimeSpaces();
            //获取类型为临时的总车位数,以及剩余车位数
            AreaRealtimeStallInfo GetRealtimeStallInfo();
            //获取一方数据中心的指定参数
            AreaRealtimeStallInfo GetSpecificTimeSpaces(DateTime dt);

            List<SurplusStallInfo> GetList();

            List<AreaStatusInfo> GetAreaStatusInfos();


            AreaRealtimeStallInfo GetAreaParkLotDetail(int areaId);


            int GetAreaNo(string areaNo);

            int GetParkLotNumber();
        }
}
