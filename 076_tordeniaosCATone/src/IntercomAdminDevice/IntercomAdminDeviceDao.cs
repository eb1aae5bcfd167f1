/*
 * Data access linking intercom admin users to devices, keyed by user id, area id and device
 * number, or by auto id.
 */
using System.Collections.Generic;

namespace tordenia.os.CATone.IntercomAdminDevice
{
    public interface IntercomAdminDeviceDao
    {
        bool ExistsIntercomAdminDevice(int userId,int areaId, string deviceNo);
        IntercomAdminDeviceModel GetIntercomAdminDevice(int userId,int areaId, string deviceNo);
        List<IntercomAdminDeviceModel> GetIntercomAdminDeviceList(int userId);

        /// <summary>
        /// Per-user controller list, separate from the per-user device list above.
        /// </summary>
        List<IntercomAdminDeviceModel> GetIntercomAdminControllerList(int userId);
        /// <summary>
        /// 管理指定设备的管理员设备
        /// </summary>
        /// <param name="areaId"></param>
        /// <param name="deviceNo"></param>
        /// <returns></returns>
        List<IntercomAdminDeviceModel> GetIntercomAdminDeviceList(int areaId, string deviceNo);

        /// <summary>
        /// 管理指定设备的管理员设备，排除掉某个用户
        /// </summary>
        /// <param name="areaId"></param>
        /// <param name="deviceNo"></param>
        /// <param name="excludedUserID"></param>
        /// <returns></returns>
        List<IntercomAdminDeviceModel> GetOtherIntercomAdminDeviceList(int areaId, string deviceNo, int excludedUserID);
        /// <summary>
        /// Returns a long, matching the long auto id used by the single-id delete.
        /// </summary>
        long AddIntercomAdminDevice(IntercomAdminDeviceModel model);
        /// <summary>
        /// Deletes the link for one user, area and device triple.
        /// </summary>
        int DeleteIntercomAdminDevice(int userId,int areaId, string deviceNo);
        int DeleteIntercomAdminDevice(long autoId);
        /// <summary>
        /// Deletes by a string of auto ids; IntercomAdminDeviceService documents it as
        /// comma-separated.
        /// </summary>
        int DeleteIntercomAdminDevice(string autoIDs);
    }
}
