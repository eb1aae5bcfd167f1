/*
 * Declares white list access as a WCF contract: add an entry, delete by car number, and find
 * entries by license plate.
 */
namespace tordenia.os.Park.WhiteList
{
    using System.Collections.Generic;
    using System.ServiceModel;

    [ServiceContract]
    public interface WhiteListDao
    {
        [OperationContract]
        int AddWhiteList(WhiteListModel model);
        [OperationContract]
        int DeleteWhiteList(string carNo);
        [OperationContract]
        List<WhiteListModel> GetWhiteListModelByLicensePlate(string licensePlate);
    }
}
