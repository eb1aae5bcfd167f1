/*
 * Saves and reads string item values keyed by sysType and an int item ID.
 */
using TordeNia;
using System.ServiceModel;

namespace ALROREN.Pub.SysTypeList
{
    public interface ISysTypeListService
    {
        int SaveItemValue(string sysType,int itemID, string itemValue);

        string GetItemValue(string sysType, int itemID);
    }
}
