using System;
using System.ServiceModel;
using System.ServiceModel.Description;
using System.ServiceModel.Channels;
 
using tordenia.CATone.WSModel;
using tordenia.CATone.WSProxy;
 
namespace tordenia.EllaZa.WSProxy
{
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThrough]
    public class EllaZaRoomWebServiceClient : ClientBase<CAToneRoomWebService>, CAToneRoomWebService
    {
        public EllaZaRoomWebServiceClient()
        {
        }

        public EllaZaRoomWebServiceClient(string endpointConfigurationName)
            : base(endpointConfigurationName)
        {
        }

        public EllaZaRoomWebServiceClient(string endpointConfigurationName, string remoteAddress)
            : base(endpointConfigurationName, remoteAddress)
        {
        }

        public EllaZaRoomWebServiceClient(string endpointConfigurationName, EndpointAddress remoteAddress)
            : base(endpointConfigurationName, remoteAddress)
        {
        }

        public EllaZaRoomWebServiceClient(Binding binding, EndpointAddress remoteAddress)
            : base(binding, remoteAddress)
        {
        }

        #region 代理方法 

        public ResResult GetCellListFromArea(int parkId, int buildId)
        {
            return Channel.GetCellListFromArea(parkId, buildId);
        }

        public ResResult GetDoorListFromArea(int parkId, string controllerno, int doorno, string doorname,int roomid)
        {
            return Channel.GetDoorListFromArea(parkId, controllerno, doorno, doorname, roomid);
        }

        public ResResult OpenDoor(int parkId, int optUserId, string controllerno, int doorno, string passerNo, string plateNo)
        {
            return Channel.OpenDoor(parkId, optUserId, controllerno, doorno, passerNo, plateNo);
        }

        #endregion

        
    }

    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThrough]
    public class EllaZaLogWebServiceClient : ClientBase<CAToneLogWebService>, CAToneLogWebService
    {
        public EllaZaLogWebServiceClient()
        {
        }

        public EllaZaLogWebServiceClient(string endpointConfigurationName)
            : base(endpointConfigurationName)
        {
        }

        public EllaZaLogWebServiceClient(string endpointConfigurationName, string remoteAddress)
            : base(endpointConfigurationName, remoteAddress)
        {
        }

        public EllaZaLogWebServiceClient(string endpointConfigurationName, EndpointAddress remoteAddress)
            : base(endpointConfigurationName, remoteAddress)
        {
        }

        public EllaZaLogWebServiceClient(Binding binding, EndpointAddress remoteAddress)
            : base(binding, remoteAddress)
        {
        }

        #region 代理方法 

        public ResResult GetParkLog(int areaId, string logType, string workstationNo, string logDirectory, DateTime logDate, int maxSize, int returnType, int timeout)
        {
            return Channel.GetParkLog(areaId, logType, workstationNo, logDirectory, logDate, maxSize, returnType, timeout);
        }
        public ResResult GetAllWorkStations(int areaId)
        {
            return Channel.GetAllWorkStations(areaId);
        }
        #endregion


    }

    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThrough]
    public class EllaZaAreaWebServiceClient : ClientBase<CAToneAreaWebService>, CAToneAreaWebService
    {
        public EllaZaAreaWebServiceClient()
        {
        }

        public EllaZaAreaWebServiceClient(string endpointConfigurationName)
            : base(endpointConfigurationName)
        {
        }

        public EllaZaAreaWebServiceClient(string endpointConfigurationName, string remoteAddress)
            : base(endpointConfigurationName, remoteAddress)
        {
        }

        public EllaZaAreaWebServiceClient(string endpointConfigurationName, EndpointAddress remoteAddress)
            : base(endpointConfigurationName, remoteAddress)
        {
        }

        public EllaZaAreaWebServiceClient(Binding binding, EndpointAddress remoteAddress)
            : base(binding, remoteAddress)
        {
        }

        #region 代理方法 

        public ResResult GetArea(int areaId)
        {
            return Channel.GetArea(areaId);
        }

        public ResResult GetAllArea(string name = null)
        {
            return Channel.GetAllArea(name);
        }

        public ResResult GetAreaListByUserId(int userId)
        {
            return Channel.GetAreaListByUserId(userId);
        }

        public ResResult GetBackAreaList(int masterAreaId)
        {
            return Channel.GetBackAreaList(masterAreaId);
        }

        public ResResult InsertArea(AreaParamsModel areaParamsModel)
        {
            return Channel.InsertArea(areaParamsModel);
        }

        public ResResult UpdateArea(AreaParamsModel areaParamsModel)
        {
            return Channel.UpdateArea(areaParamsModel);
        }

        public ResResult DeleteArea(int areaId)
        {
            return Channel.DeleteArea(areaId);
        }

        public AreaParamsModel GetRealtimeSpaces(int areaId)
        {
            return Channel.GetRealtimeSpaces(areaId);
        }

        public ResResult GetParkParams(int areaId)
        {
            return Channel.GetParkParams(areaId);
        }

        public HistoryAreaModel[] GetHistoryAreas(int userId)
        {
            return Channel.GetHistoryAreas(userId);
        }

        public HistoryAreaModel GetDefaultHistoryArea(int userId)
        {
            return Channel.GetDefaultHistoryArea(userId);
        }

        public int InsertHistoryArea(int userId, int areaId)
        {
            return Channel.InsertHistoryArea(userId, areaId);
        }

        public int SetDefaultHistoryArea(int userId, int areaId)
        {
            return Channel.SetDefaultHistoryArea(userId, areaId);
        }

        public ResResult GetPaymentConfigs(int userId)
        {
            return Channel.GetPaymentConfigs(userId);
        }

        public ResResult GetPaymentConfig(int areaId)
        {
            return Channel.GetPaymentConfig(areaId);
        }

        public ResResult GetHistoryAreaCount(int userId)
        {
            return Channel.GetHistoryAreaCount(userId);
        }
        public ResResult GetAllNavMaps(int areaId)
        {
            return Channel.GetAllNavMaps(areaId);
        }

        #region 现金结算

        public ResResult UpdateSettlementRates(int areaId, int[] payTypes, decimal[] settlementRates)
        {
            return Channel.UpdateSettlementRates(areaId, payTypes, settlementRates);
        }

        #endregion

        #region 过车数据入库、上传开关机

        public ResResult UpdateStopUploadInData(bool isStop)
        {
            return Channel.UpdateStopUploadInData(isStop);
        }

        public ResResult UpdateStopUploadOutData(bool isStop)
        {
            return Channel.UpdateStopUploadOutData(isStop);
        }

        #endregion


        #region 组织管理

        public ResResult ExistOrganization(string id)
        {
            return Channel.ExistOrganization(id);
        }


        public ResResult ExistOrganizationByUserId(int manageUserID)
        {
            return Channel.ExistOrganizationByUserId(manageUserID);
        }


        public ResResult GetOrganization(string id)
        {
            return Channel.GetOrganization(id);
        }

        public ResResult GetOrganizationList(string name)
        {
            return Channel.GetOrganizationList(name);
        }

        public ResResult GetChildOrganizationList(string pid)
        {
            return Channel.GetChildOrganizationList(pid);
        }


        public ResResult GetOrganizationByUserId(int userId)
        {
            return Channel.GetOrganizationByUserId(userId);
        }


        public ResResult InsertOrganization(OrganizationModel org)
        {
            return Channel.InsertOrganization(org);
        }

        public ResResult UpdateOrganization(OrganizationModel org)
        {
            return Channel.UpdateOrganization(org);
        }

        public ResResult DeleteOrganization(string id)
        {
            return Channel.DeleteOrganization(id);
        }

        #endregion




        #region 第三方平台

        public ResResult GetThirdPlatform(int areaId)
        {
            return Channel.GetThirdPlatform(areaId);
        }


        public ResResult UpdateThirdPlatform(ThirdPlatformModel thirdPlatform)
        {
            return Channel.UpdateThirdPlatform(thirdPlatform);
        }
        #endregion


        #region 计费算法定义

        public ResResult GetChargingConfigList(int areaId)
        {
            return Channel.GetChargingConfigList(areaId);
        }


        public ResResult UpdateChargingConfigList(int areaId, ChargingConfigModel[] chargingConfigList)
        {
            return Channel.UpdateChargingConfigList(areaId, chargingConfigList);
        }
        #endregion

        #region 广告规格
        public ResResult GetAdVendor(int areaId, int vendor)
        {
            return Channel.GetAdVendor(areaId, vendor);
        }


        public ResResult GetAdVendorList(int areaId)
        {
            return Channel.GetAdVendorList(areaId);
        }


        public ResResult AddAdVendor(AdVendorModel adVendor)
        {
            return Channel.AddAdVendor(adVendor);
        }

        public ResResult UpdateAdVendor(AdVendorModel adVendor)
        {
            return Channel.UpdateAdVendor(adVendor);
        }

        public ResResult DeleteAdVendor(int areaId, int vendor)
        {
            return Channel.DeleteAdVendor(areaId, vendor);
        }

        public ResResult ResetAdVendorPark(int areaId, int vendor)
        {
            return Channel.ResetAdVendorPark(areaId, vendor);
        }

        public ResResult RegisterAllAdPark(int areaId)
        {
            return Channel.RegisterAllAdPark(areaId);
        }

        /// <summary>
        /// 获取广告原始尺寸
        /// </summary>
        /// <param name="adConfig"></param>
        /// <returns></returns>
        public ResResult GetAdOriginalSize(AdConfigModel adConfig)
        {
            return Channel.GetAdOriginalSize(adConfig);
        }

        #endregion


        #region 广告配置

        public ResResult GetAdInfoList(AdConfigModel condition)
        {
            return Channel.GetAdInfoList(condition);
        }



        public ResResult GetAdConfig(long autoId)
        {
            return Channel.GetAdConfig(autoId);
        }

        public ResResult GetAdConfigList(int areaId)
        {
            return Channel.GetAdConfigList(areaId);
        }

        public ResResult AddAdConfig(AdConfigModel adConfig)
        {
            return Channel.AddAdConfig(adConfig);
        }

        public ResResult UpdateAdConfig(AdConfigModel adConfig)
        {
            return Channel.UpdateAdConfig(adConfig);
        }

        public ResResult DeleteAdConfig(long autoId)
        {
            return Channel.DeleteAdConfig(autoId);
        }

        public ResResult DeleteAllAdConfigs(int operId)
        {
            return Channel.DeleteAllAdConfigs(operId);
        }

        public ResResult ApplyAdConfigsToAllArea(int areaId, int operId)
        {
            return Channel.ApplyAdConfigsToAllArea(areaId, operId);
        }

        public ResResult ResetDefaultAdConfigs(int operId)
        {
            return Channel.ResetDefaultAdConfigs(operId);
        }
        #endregion

        #endregion

    }
}
