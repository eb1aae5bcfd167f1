using System;
using System.Collections.Generic;
using TordeNia.ParkLotSystem.Server.Models;
using TordeNia.ParkLotSystem.Entity;

namespace TordeNia.ParkLotSystem.Server.Services
{
    /// <summary>
    /// Contract of the parking data layer: cached static objects, live space and controller states,
    /// group plate binding, notices and central system settings.
    /// </summary>
    public partial interface IDataService: IDataCreateService
    {
        /// <summary>
        /// 获取分组车的数量
        /// </summary>
        Dictionary<string, int> GetGroupCarCount();
    }
}
