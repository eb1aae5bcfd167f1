/*
 * WCF contract combining BerthDao's lookups with BerthMapDao's map queries. Only the string
 * overload of GetBerthMapInfo is an operation. The int overload, GetPLSParkLotInfoList and
 * UpdateParkLotStatus have no OperationContract, so WCF does not publish them, and the two
 * GetBerthMapInfo overloads never need distinct operation names.
 */
using System.Collections.Generic;
using System.ServiceModel;

namespace tordenia.os.Park.Berth
{
	[ServiceContract]
    public interface BerthService
    {

        [OperationContract]
        BerthModel GetBerth(string berthNo);

        [OperationContract]
        List<BerthStatus.ParkLotModel> GetBerths(List<string> berthNos);

        [OperationContract]
        List<BerthModel> GetBerthList(BerthConditionModel condition);

        [OperationContract]
        BerthTotalModel GetBerthTotalByAreaNo(string areaNo);

        [OperationContract]
        BerthTotalModel GetBerthTotalnBySiteID(int siteID);

        [OperationContract]
        List<BerthTotalModel> GetBerthTotalListByPAreaNo(string pAreaNo);

        [OperationContract]
        BerthMapInfo GetBerthMapInfo(string mapNo);

        BerthMapInfo GetBerthMapInfo(int autoId);

        List<BerthStatus.ParkLotModel> GetPLSParkLotInfoList();

        int  UpdateParkLotStatus(int autoId, bool status);
    }
}
