/*
 * WCF contract for vehicle operations in a park. It covers self-service car finding, entry and
 * exit notices, current and past entry and exit queries, entry and exit event logs with per-plate
 * and per-controller totals, car locking, password-free payment status, parking tracks and a daily
 * brief report. Every operation returns ResResult, with the listed model types registered for
 * serialization.
 */
using System;
using System.ServiceModel;
using tordenia.os.CATone.Order;
using tordenia.os.CATone.User;
using tordenia.os.Park;
using tordenia.os.Util;

namespace tordenia.os.CATone.Car
{
    [ServiceKnownType(typeof(CarInOutModel))]
    [ServiceKnownType(typeof(ParkChargeInfo))]
    [ServiceKnownType(typeof(UserModel))]
    [ServiceKnownType(typeof(CarTrafficModel))]
    [ServiceKnownType(typeof(ParkInEventModel))]
    [ServiceKnownType(typeof(ParkInEventTotalModel))]
    [ServiceKnownType(typeof(ParkOutEventModel))]
    [ServiceKnownType(typeof(ParkOutEventTotalModel))]
    [ServiceKnownType(typeof(ParkInInfoModel))]
    [ServiceKnownType(typeof(LockCarModel))]
    [ServiceKnownType(typeof(ParkLocationModel))]
    [ServiceContract]
    public interface CarService
    {
        #region 找车服务
        [OperationContract]
        ResResult SelfFindCar(int areaId, int deviceId, int userId, int scanTool, string licensePlate);
        #endregion

        #region 进场通知
        /// <summary>
        /// The vehicle is identified by a byte credentialType plus a credential string. mobile,
        /// mobileAuthNo and operUserID are optional, and their defaults apply only to code
        /// compiling against this interface.
        /// </summary>
        [OperationContract]
        ResResult NoticeInPark(int areaId, int deviceID, byte credentialType, string credential, string mobile = "", string mobileAuthNo = "", int operUserID = 0);

        /// <summary>
        /// Takes the NoticeInPark parameters plus scanTool and rnd, both optional.
        /// </summary>
        [OperationContract]
        ResResult NoticeInPark2(int areaId, int deviceID, byte credentialType, string credential, 
                                string mobile = "", string mobileAuthNo = "", int operUserID = 0,
                                int scanTool = 0, string rnd = "");
      	
        [OperationContract]
        ResResult GetParkInRecord(int areaId, int userId, string licensePlate);

	    /// <summary>
	    /// Here credentialtype is a string, and the time range is passed as two strings.
	    /// </summary>
	    [OperationContract]
        ResResult GetParkInInfo(int areaId, string credentialtype, string credential, string starttime, string endtime);

        #region 查询入场车辆
        
        [OperationContract]
        ResResult GetCarInOut(int areaId, int userId, string licensePlate);

        [OperationContract]
        ResResult GetCarInOutList(CarInOutModel condition, DBQueryFormat queryFormat);

	    /// <summary>
	    /// Pages with a row count and a page number instead of the DBQueryFormat used by
	    /// GetCarInOutList.
	    /// </summary>
	    [OperationContract]
        ResResult GetCurrCarInOutListPage(CarInOutModel condition, int rowCount, int pageNo);

        #endregion

        #region 出场车辆

        [OperationContract]
        ResResult DeleteOutPark(int areaId, int cardInId);

        #endregion

        #region 入场车辆和出场车辆
        [OperationContract]
        ResResult GetLicensePlatesIn(int areaId);

        [OperationContract]
        ResResult GetValidCardNumNos(int areaId);
        #endregion

        #region 进场记录

        [OperationContract]
        ResResult GetParkInEventList(ParkInEventModel condition, DBQueryFormat queryFormat);

        [OperationContract]
        ResResult AddParkInEvent(ParkInEventModel model);

        [OperationContract]
        ResResult TotalParkInEventByLicensePlate(ParkInEventModel condition);

        [OperationContract]
        ResResult TotalParkInEventByController(ParkInEventModel condition);

        #endregion
        #endregion

        #region 出场通知

        /// <summary>
        /// Takes the same parameters as NoticeInPark2, so entry and exit notices identify vehicles
        /// the same way.
        /// </summary>
        [OperationContract]
        ResResult NoticeOutPark(int areaId, int deviceID, byte credentialType, string credential, string mobile = "", string mobileAuthNo = "", int operUserID = 0, int scanTool = 0, string rnd = "");

        #region 出场记录

        [OperationContract]
        ResResult GetParkOutEventList(ParkOutEventModel condition, DBQueryFormat queryFormat);

        [OperationContract]
        ResResult AddParkOutEvent(ParkOutEventModel model);

        [OperationContract]
        ResResult TotalParkOutEventByLicensePlate(ParkOutEventModel condition);

        [OperationContract]
        ResResult TotalParkOutEventByController(ParkOutEventModel condition);

        #endregion

        #endregion

        #region 锁车

        /// <summary>
        /// LockCar starts from area, user and plate. The confirm and cancel calls name a lock by a
        /// long msgId, and ConfirmUnlockCarByLP uses the plate instead.
        /// </summary>
        [OperationContract]
        ResResult LockCar(int areaId, int userId, string licensePlate);

        [OperationContract]
        ResResult ConfirmLockCar(long msgId);

        [OperationContract]
        ResResult CancelLockCar(long msgId);

        [OperationContract]
        ResResult ConfirmUnlockCar(long msgId);

        [OperationContract]
        ResResult ConfirmUnlockCarByLP(string licensePlate);

        /// <summary>
        /// signStatus and payStatus are int codes and plateColor is a string; their values are not
        /// defined in this contract.
        /// </summary>
        [OperationContract]
        ResResult UpdateNopswPayCar(int areaId, string plateNumber, int signStatus, int payStatus, string plateColor);

        #endregion

        #region 停车轨迹
        [OperationContract]
        ResResult GetParkLocationOfPage(ParkLocationModel condition, DBQueryFormat queryFormat);
        #endregion
	
        [OperationContract]
        ResResult GetParkDayBriefReport(int areaId, DateTime begin, DateTime end);

        /// <summary>
        /// Takes parkId where the rest of this contract uses areaId.
        /// </summary>
        [OperationContract]
        ResResult GetParkArea(int parkId, string licensePlate);
    }
}
