/*
 * WCF contract that exposes AreaDao's lookups with matching names and signatures. It has no
 * counterpart to AreaDao's GetAreaParams(int areaID) or GetAreaStatusInfos. GetAreaParkLotDetail,
 * GetAreaNo and GetParkLotNumber have no OperationContract attribute, so WCF does not publish them
 * as operations. Code can reach them only through the interface in the same process, and a remote
 * client sees none of the three.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;

namespace tordenia.os.Park.Area
{
	 	//AreaParams
    [ServiceContract]
    public interface AreaService
    {

        /// <summary>
        /// Returns the version of the area records only; the version of the parameter data comes
        /// from GetAreaParamsVersion.
        /// </summary>
        [OperationContract]
        int GetAreaVersion();

        /// <summary>
        /// Looks an area up by site ID, whereas GetAreaParamsBySiteID returns that same site's
        /// parameter record.
        /// </summary>
        [OperationContract]
        AreaModel GetArea(int siteID);

        [OperationContract]
        List<AreaModel> GetAreaListByPSiteID(int pSiteID);

        [OperationContract]
        List<AreaModel> GetAreaList();


        [OperationContract]
        int GetAreaParamsVersion();

        [OperationContract]
        AreaParamsModel GetAreaParamsByNo(string areaNo);


        [OperationContract]
        AreaParamsModel GetAreaParamsBySiteID(int siteID);


        [OperationContract]
        List<AreaParamsModel> GetAreaParamsListByPAreaNo(string pAreaNo);


        [OperationContract]
        List<AreaParamsModel> GetAreaParamsList();
         /// <summary>
        /// 对应服务上次的AreaDao.GetRealtimeSpaces()
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        AreaParamsModel GetRealtimeSpaces();

        /// <summary>
        /// 对应服务上次的AreaDao.GetRealtimeStallInfo()
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        AreaRealtimeStallInfo GetRealtimeStallInfo();

        /// <summary>
        /// 对应服务上次的AreaDao.GetSpecificTimeSpaces()
        /// </summary>
        /// <returns></returns>
        [OperationContract]//获取一方数据中心的指定参数
        AreaRealtimeStallInfo GetSpecificTimeSpaces(DateTime dt);

        /// <summary>
        /// 对应服务上次的AreaDao.GetList()
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        List<SurplusStallInfo> GetList();

        /// <summary>
        /// 根据车场ID，获取车场停车位详情
        /// </summary>
        /// <param name="areaId"></param>
        /// <returns></returns>
        AreaRealtimeStallInfo GetAreaParkLotDetail(int areaId);

        /// <summary>
        /// 根据AreaNo查询
        /// </summary>
        /// <param name="areaNo"></param>
        /// <returns></returns>
        int GetAreaNo(string areaNo);
        /// <summary>
        /// 获取车位数
        /// </summary>
        /// <returns></returns>
        int GetParkLotNumber();
    }
}
