/*
 * WCF contract for berths within an area. It covers totals, berths and berth groups by number or
 * name, find-car flags and routing, berth maps, lot status reported and reset by license plate,
 * and a parking lot lookup by an outdoor detection device's MAC. Every operation returns
 * ResResult, with the listed model types registered for serialization.
 */
using System;
using System.ServiceModel;
using tordenia.os.Util;
using tordenia.os.Park.Berth;
using tordenia.os.Park.BerthStatus;
using tordenia.os.Park.Booking;

namespace tordenia.os.CATone.Berth
{
    [ServiceKnownType(typeof(FindCarFlag))]
    [ServiceKnownType(typeof(FindCarRouting))]
    [ServiceKnownType(typeof(CarPositionInfo))]
    [ServiceKnownType(typeof(ParkLotModel))]
    [ServiceKnownType(typeof(ParkLotStatusModel))]
    [ServiceKnownType(typeof(BerthMapInfo))]
    [ServiceKnownType(typeof(BerthTotalModel))]
    [ServiceKnownType(typeof(ParkLotGroupInfoModel))]
    [ServiceContract]
    public interface BerthService
    {

        [OperationContract]
        ResResult GetBerthTotal(int areaId);

        [OperationContract]
        ResResult GetAllFindCarFlags(int areaID);

        [OperationContract]
        ResResult GetAllBerths(int areaID);

        [OperationContract]
        ResResult GetBerthByNo(int areaID,string no);

        [OperationContract]
        ResResult GetBerthByName(int areaID, string name);

        [OperationContract]
        ResResult GetAllBerthGroups(int areaID);

        [OperationContract]
        ResResult GetBerthGroupByNo(int areaID, string no);

        /// <summary>
        /// Routing has three entry points: from a find-car flag to a license plate, from a source
        /// number to a named group, and from a flag to a berth number.
        /// </summary>
        [OperationContract]
        ResResult GetFindCarRouting(int areaID, string findCarFlagID, string licensePlate); 

        [OperationContract]
        ResResult GetFindGroupRouting(int areaID, string srcNo,string groupName);

        [OperationContract]
        ResResult GetFindCarRoutingByBerth(int areaID, string findCarFlagID,string berthNo);

        [OperationContract]
        ResResult GetBerthMapInfoList(int areaID);  

        [OperationContract]
        ResResult GetBerthMapInfoListFromArea(int areaID);
        
        [OperationContract]
        ResResult GetBerthMapInfo(int areaID, string mapNo);
     
        /// <summary>
        /// credentialType is a plain int code, and its meanings are not defined in this contract.
        /// </summary>
        [OperationContract]
        ResResult GetCarPositionInfo(int areaId, string credential, int credentialType);

        [OperationContract]
        ResResult GetBerthStatusByLP(int areaID, string licensePlate);

        /// <summary>
        /// indate is the entry time reported with the plate for the given lot, while
        /// ResetBerthStatus clears status by plate rather than by lot number.
        /// </summary>
        [OperationContract]
        ResResult ReportBerthStatus(int areaID, string parkLotNo, string licensePlate, DateTime indate);

        [OperationContract]
        ResResult ResetBerthStatus(int areaID, string licensePlate);

        [OperationContract]
        ResResult GetParkLotByOutdoorDetectionDevMac(string mac);
    }
}
