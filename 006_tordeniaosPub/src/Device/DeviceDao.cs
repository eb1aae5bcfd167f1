using System.Collections.Generic;
using System.Data.Common;

namespace tordenia.os.Pub.Device
{
    /// <summary>
    /// Data-access contract for device lookups: by ID, by parent device, by site, or by condition.
    /// </summary>
    public interface DeviceDao
    {
        /// <summary>
        /// 根据设备ID，查找设备信息
        /// </summary>
        /// <param name="deviceID"></param>
        /// <returns></returns>
        DeviceModel GetDeviceByID(int deviceID);

        /// <summary>
        /// 根据上级设备ID，查找其下所有子设备
        /// </summary>
        /// <param name="pDeviceID"></param>
        /// <returns></returns>
        List<DeviceModel> GetDeviceListByParentID(int pDeviceID);

        /// <summary>
        /// 根据站点ID，查找下属所有设备
        /// </summary>
        /// <param name="siteID"></param>
        /// <returns></returns>
        List<DeviceModel> GetDeviceListBySiteID(int siteID);

        /// <summary>
        /// 根据筛选条件，查找设备列表
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        List<DeviceModel> GetDeviceList(DeviceConditionModel condition);
    }

    /// <summary>
    /// Data-access contract for device configuration rows. The same model type serves as both the
    /// filter and the result.
    /// </summary>
    public interface ExamineCtrlDao
    {
        /// <summary>
        /// 根据筛选条件，获取设备配置列表
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        List<ExamineCtrlModel> GetDeviceList(ExamineCtrlModel condition);
    }
}
