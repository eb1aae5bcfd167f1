using System.Collections.Generic;
using System.ServiceModel;
using tordenia.os.Util;
using tordenia.os.Common;

namespace tordenia.os.Pub.Device
{
    /// <summary>
    /// WCF contract for devices. GetExamineCtrlList exposes ExamineCtrlDao.GetDeviceList under a
    /// separate name, so it does not collide with the device overload.
    /// </summary>
    [ServiceContract]
    public interface DeviceService
    {
        /// <summary>
        /// 根据设备ID，查找设备信息
        /// </summary>
        /// <param name="deviceID"></param>
        /// <returns></returns>
        [OperationContract]
        DeviceModel GetDeviceByID(int deviceID);

        /// <summary>
        /// 根据上级设备ID，查找其下所有子设备
        /// </summary>
        /// <param name="pDeviceID"></param>
        /// <returns></returns>
        [OperationContract]
        List<DeviceModel> GetDeviceListByParentID(int pDeviceID);

        /// <summary>
        /// 根据站点ID，查找下属所有设备
        /// </summary>
        /// <param name="siteID"></param>
        /// <returns></returns>
        [OperationContract]
        List<DeviceModel> GetDeviceListBySiteID(int siteID);

        /// <summary>
        /// 根据筛选条件，查找设备列表
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        [OperationContract]
        List<DeviceModel> GetDeviceList(DeviceConditionModel condition);

        /// <summary>
        /// 获取设备配置列表
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        [OperationContract]
        List<ExamineCtrlModel> GetExamineCtrlList(ExamineCtrlModel condition);
    }
}
