/*
 * Pairs a device data-access contract and a WCF service contract with the same four queries: one
 * device by ID, children of a parent, devices of a site, and a list filtered by
 * DeviceConditionModel.
 */
using System.Collections.Generic;

using TordeNia;
using System.ServiceModel;

namespace ALROREN.Pub.Device
{
    public interface DeviceDao
    {
        /// <summary>
        /// includeChildren defaults to true, so a call with only an ID asks for child devices as
        /// well.
        /// </summary>
        DeviceModel GetDeviceByID(int deviceID, bool includeChildren = true);

        List<DeviceModel> GetDeviceListByParentID(int pDeviceID);

        List<DeviceModel> GetDeviceListBySiteID(int siteID);

        List<DeviceModel> GetDeviceList(DeviceConditionModel condition);
    }


    [ServiceContract]
    public interface IDeviceService
    {
        [OperationContract]
        DeviceModel GetDeviceByID(int deviceID, bool includeChildren = true);

        [OperationContract]
        List<DeviceModel> GetDeviceListByParentID(int pDeviceID);

        [OperationContract]
        List<DeviceModel> GetDeviceListBySiteID(int siteID);

        [OperationContract]
        List<DeviceModel> GetDeviceList(DeviceConditionModel condition);
    }

}
