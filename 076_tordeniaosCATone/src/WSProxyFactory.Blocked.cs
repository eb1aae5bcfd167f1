// TEMP piece of WSProxyFactory moved here unchanged from WSProxyFactory.cs: it needs 114's OrderHanddleSoapClient (left out of 114) and 005's
// ChargingConfigModel / AreaParamsModel.ChargingConfigList (absent from 005); kept out of the build until those stand.
using System;
using System.Collections.Generic;
using System.ServiceModel;
using tordenia.os.Util;
using tordenia.os.Park.Area;

namespace tordenia.os.CATone
{
    public partial class WSProxyFactory
    {
        #region 中央服务接口：订单处理

        /// <summary>
        /// 获取订单处理WebService
        /// </summary>
        /// <param name="parkId"></param>
        /// <returns></returns>
        public static WSProxy.OrderHanddleSoapClient GetOrderHanddleSoap(int parkId) {
            // Key is the park ID followed directly by the type's full name, e.g. 12 and "A.B" give
            // "12A.B". So a proxy is cached once per park and service type for the whole process.
            string key = parkId + typeof(WSProxy.OrderHanddleSoapClient).FullName;
            WSProxy.OrderHanddleSoapClient ws = _webservices[key] as WSProxy.OrderHanddleSoapClient;
            if (ws != null) {
                try {
                    // Opening a Created channel works. A Faulted one cannot be reopened, so Open
                    // throws and the catch drops the entry so a fresh proxy is built below.
                    if (ws.State != CommunicationState.Opened) {
                        ws.Open();
                    }

                    return ws;
                }
                catch (Exception ex) {
                    // The removal keeps the Add below from throwing on an existing key when a
                    // stale proxy is replaced.
                    _webservices.Remove(key);
                    Logger.GetRoot().Warn("从已打开服务列表中获取收费标准定义服务失败。", ex);
                }
            }

            // An unknown park throws here, so nothing is cached for it.
            AreaParamsModel areaParams = GetAreaParams(parkId);
            WSProxy.OrderHanddleSoapClient newWs = new WSProxy.OrderHanddleSoapClient();
            EndpointAddress ea = CreateEndpointAddress(newWs.Endpoint.Address, areaParams.ServiceUrl);
            // The default client built above only supplies the configured binding and the address
            // template; the cached client gets the rewritten address.
            ws = new WSProxy.OrderHanddleSoapClient(newWs.Endpoint.Binding, ea);
            _webservices.Add(key, ws);

            return ws;
        }
        #endregion

        /// <summary>
        /// 获取计费档组配置列表
        /// </summary>
        /// <param name="areaId">场区ID</param>
        public static List<ChargingConfigModel> GetChargingConfigList(int areaId) {
            AreaParamsModel areaParams = WSProxyFactory.GetAreaParams(areaId);
            if (areaParams != null) {
                return areaParams.ChargingConfigList;
            }
            return null;
        }

        /// <summary>
        /// 更新计费档组配置列表
        /// </summary>
        /// <param name="areaId">场区ID</param>
        /// <param name="chargingConfigList">计费档组配置列表</param>
        public static void UpdateChargingConfigList(int areaId, List<ChargingConfigModel> chargingConfigList) {
            AreaParamsModel areaParams = WSProxyFactory.GetAreaParams(areaId);
            if (areaParams != null) {
                areaParams.ChargingConfigList = chargingConfigList;
            }
        }
    }
}
