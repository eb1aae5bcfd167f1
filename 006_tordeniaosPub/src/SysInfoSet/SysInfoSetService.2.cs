using tordenia.os.Common;
using tordenia.os.Util;
using System;
using System.Collections.Generic;

namespace tordenia.os.Pub.SysInfoSet
{
    /// <summary>
    /// Settings are stored as string values, keyed by sysType plus itemName.
    /// </summary>
    public interface SysInfoSetDao
    {
        string GetItemValue(String sysType, String itemName);
        /// <summary>
        /// UpdateItemValue and InsertItemValue are separate calls. Callers must pick the right one,
        /// because neither is declared to fall back to the other.
        /// </summary>
        int UpdateItemValue(String sysType, String itemName, String itemValue);
        int InsertItemValue(String sysType, String itemName, String itemValue);
        List<SysInfoSetModel> GetItemValues(String sysType);
        int UpdateItemValues(List<SysInfoSetModel> itemValues);
    }

    /// <summary>
    /// WCF contract for system settings. It exposes only single-item reads and writes.
    /// </summary>
    [System.ServiceModel.ServiceContract]
    public interface SysInfoSetService
    {
        [System.ServiceModel.OperationContract]
        string GetItemValue(String sysType, String itemName);

        /// <summary>
        /// Returns the unit price as an int. The other settings are read as strings through
        /// GetItemValue.
        /// </summary>
        [System.ServiceModel.OperationContract]
        int GetUnitPrice();

        [System.ServiceModel.OperationContract]
        int UpdateItemValue(String sysType, String itemName, String itemValue);

        [System.ServiceModel.OperationContract]
        int InsertItemValue(String sysType, String itemName, String itemValue);
    }
}
