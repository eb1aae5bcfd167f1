// Piece of WSProxyFactory moved here unchanged from WSProxyFactory.cs: the park's charging-platform settings
// (005's ChargingConfigModel / AreaParamsModel.ChargingConfigList).
using System;
using System.Collections.Generic;
using System.ServiceModel;
using tordenia.os.Util;
using tordenia.os.Park.Area;

namespace tordenia.os.CATone
{
    public partial class WSProxyFactory
    {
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
