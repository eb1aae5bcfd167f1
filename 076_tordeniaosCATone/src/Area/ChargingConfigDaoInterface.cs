// Written for the build: the data-access interface ChargingConfigDaoSqlServer/MySql implement, with the members they hold.
using System;
using System.Collections.Generic;
using tordenia.os.Park.Area;

namespace tordenia.os.CATone.Area
{
    /// <summary>
    /// 充电平台配置数据访问 (Cat_ChargingConfig)
    /// </summary>
    public interface ChargingConfigDao
    {
        List<ChargingConfigModel> GetChargingConfigList(Int32 areaId);

        int AddChargingConfig(ChargingConfigModel chargingConfig);

        int UpdateChargingConfig(ChargingConfigModel chargingConfig);

        int DeleteChargingConfig(Int32 areaId);
    }
}
