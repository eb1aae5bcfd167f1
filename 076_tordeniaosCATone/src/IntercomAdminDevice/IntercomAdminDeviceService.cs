/*
 * WCF contract for a user's intercom admin devices: listing by user, adding, and deleting by user,
 * area and device, by one auto id, or by a comma-separated id string.
 */
using tordenia.os.Common;
using tordenia.os.Util;
using System.ServiceModel;

namespace tordenia.os.CATone.IntercomAdminDevice
{
    [ServiceContract]
    [ServiceKnownType(typeof(IntercomAdminDeviceModel))]
    public interface IntercomAdminDeviceService
    {
        [OperationContract]
        ResResult GetIntercomAdminDeviceList(int userId);
        [OperationContract]
        ResResult AddIntercomAdminDevice(IntercomAdminDeviceModel model);
        [OperationContract]
        ResResult DeleteIntercomAdminDevice(int userId, int areaId, string deviceNo);
        /// <summary>
        /// Given distinct names because operations in one WCF contract need unique names, even
        /// where C# overloads would compile.
        /// </summary>
        [OperationContract]
        ResResult DeleteIntercomAdminDeviceByID(long autoId);

        /// <summary>
        /// 根据自增ID集合删除对应项。autoIDs为字符串，英文逗号隔开
        /// </summary>
        /// <param name="autoIDs"></param>
        /// <returns></returns>
        [OperationContract]
        ResResult DeleteIntercomAdminDeviceByIDCollection(string autoIDs);
    }
}
