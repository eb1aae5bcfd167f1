using System.Collections.Generic;

namespace tordenia.os.CATone.Shake
{
    /// <summary>
    /// DeleteShakeDevice takes an area ID, not a device ID, so it acts on the devices of a whole
    /// area. The list lookup takes an array of bdid values.
    /// </summary>
    public interface ShakeDeviceDao
    {
        /// <summary>
        /// 获取摇车账户设备
        /// </summary>
        /// <param name="userId"></param>
        List<ShakeDeviceModel> GetShakeDeviceListByUserID(int userId);

        /// <summary>
        /// 获取摇车账户设备
        /// </summary>
        /// <param name="bdidList"></param>
        List<ShakeDeviceModel> GetShakeDeviceList(string[] bdidList);

        /// <summary>
        /// 删除设备
        /// </summary>
        /// <param name="areaId"></param>
        int DeleteShakeDevice(int areaId);

        /// <summary>
        /// 加入设备
        /// </summary>
        /// <param name="shakeDeviceModel"></param>
        int AddShakeDevice(ShakeDeviceModel shakeDeviceModel);
    }
}
