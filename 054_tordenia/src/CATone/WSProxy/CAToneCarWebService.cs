namespace tordenia.CATone.WSProxy {
    using tordenia.CATone.WSModel;
    
    
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="CAToneCarWebService.CarService")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public interface CAToneCarWebService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/CarService/NoticeInPark", ReplyAction="http://tempuri.org/CarService/NoticeInParkResponse")]
        tordenia.CATone.WSModel.ResResult NoticeInPark(int areaId, int deviceID, byte credentialType, string credential, string mobile, string mobileAuthNo, int operUserID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/CarService/NoticeInPark2", ReplyAction="http://tempuri.org/CarService/NoticeInPark2Response")]
        tordenia.CATone.WSModel.ResResult NoticeInPark2(int areaId, int deviceID, byte credentialType, string credential, string mobile, string mobileAuthNo, int operUserID, int scanTool, string rnd);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/CarService/GetParkInRecord", ReplyAction="http://tempuri.org/CarService/GetParkInRecordResponse")]
        tordenia.CATone.WSModel.ResResult GetParkInRecord(int areaId, int userId, string licensePlate);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/CarService/NoticeOutPark", ReplyAction="http://tempuri.org/CarService/NoticeOutParkResponse")]
        tordenia.CATone.WSModel.ResResult NoticeOutPark(int areaId, int deviceID, byte credentialType, string credential, string mobile, string mobileAuthNo, int operUserID, int scanTool, string rnd);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/CarService/UploadInData", ReplyAction="http://tempuri.org/CarService/UploadInDataResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LockCarModel))]
        tordenia.CATone.WSModel.ResResult UploadInData(int areaId, int cardInId, string cardNo, string licensePlate, System.DateTime inDate, string bookingNo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/CarService/UploadOutData", ReplyAction="http://tempuri.org/CarService/UploadOutDataResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LockCarModel))]
        tordenia.CATone.WSModel.ResResult UploadOutData(int areaId, int cardInId, System.DateTime outDate);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/CarService/LockCar", ReplyAction="http://tempuri.org/CarService/LockCarResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LockCarModel))]
        tordenia.CATone.WSModel.ResResult LockCar(int areaId, int userId, string licensePlate);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/CarService/ConfirmLockCar", ReplyAction="http://tempuri.org/CarService/ConfirmLockCarResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LockCarModel))]
        tordenia.CATone.WSModel.ResResult ConfirmLockCar(long msgId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/CarService/ConfirmUnlockCarByLP", ReplyAction="http://tempuri.org/CarService/ConfirmUnlockCarByLPResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LockCarModel))]
        tordenia.CATone.WSModel.ResResult ConfirmUnlockCarByLP(string licensePlate);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/CarService/CancelLockCar", ReplyAction="http://tempuri.org/CarService/CancelLockCarResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LockCarModel))]
        tordenia.CATone.WSModel.ResResult CancelLockCar(long msgId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/CarService/NoticeUnlockCar", ReplyAction="http://tempuri.org/CarService/NoticeUnlockCarResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LockCarModel))]
        tordenia.CATone.WSModel.ResResult NoticeUnlockCar(string licensePlate);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/CarService/ConfirmUnlockCar", ReplyAction="http://tempuri.org/CarService/ConfirmUnlockCarResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LockCarModel))]
        tordenia.CATone.WSModel.ResResult ConfirmUnlockCar(long msgId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/CarService/GetParkInInfo", ReplyAction="http://tempuri.org/CarService/GetParkInInfoResponse")]
        tordenia.CATone.WSModel.ResResult GetParkInInfo(int areaId, string credentialtype, string credential, string starttime, string endtime);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/CarService/GetCarInOut", ReplyAction="http://tempuri.org/CarService/GetCarInOutResponse")]
        tordenia.CATone.WSModel.ResResult GetCarInOut(int areaId, int userId, string licensePlate);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/CarService/GetCarInOutList", ReplyAction="http://tempuri.org/CarService/GetCarInOutListResponse")]
        tordenia.CATone.WSModel.ResResult GetCarInOutList(CarInOutModel condition, DBQueryFormat queryFormat);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/CarService/GetCurrCarInOutListPage", ReplyAction="http://tempuri.org/CarService/GetCurrCarInOutListPageResponse")]
        tordenia.CATone.WSModel.ResResult GetCurrCarInOutListPage(CarInOutModel condition, int rowCount, int pageNo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/CarService/DeleteOutPark", ReplyAction="http://tempuri.org/CarService/DeleteOutParkResponse")]
        tordenia.CATone.WSModel.ResResult DeleteOutPark(int areaId, int cardInId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/CarService/SelfFindCar", ReplyAction="http://tempuri.org/CarService/SelfFindCarResponse")]
        tordenia.CATone.WSModel.ResResult SelfFindCar(int areaId, int deviceId, int userId, int scanTool, string licensePlate);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/CarService/UpdateNopswPayCar", ReplyAction="http://tempuri.org/CarService/UpdateNopswPayCarResponse")]
        tordenia.CATone.WSModel.ResResult UpdateNopswPayCar(int areaId, string plateNumber, int signStatus, int payStatus, string plateColor);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/CarService/GetParkLocationOfPage", ReplyAction="http://tempuri.org/CarService/GetParkLocationOfPageResponse")]
        tordenia.CATone.WSModel.ResResult GetParkLocationOfPage(ParkLocationModel condition, DBQueryFormat queryFormat);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/CarService/GetParkLocationOfPage", ReplyAction="http://tempuri.org/CarService/GetParkLocationOfPageResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParkInEventModel))]
        tordenia.CATone.WSModel.ResResult GetParkInEventList(ParkInEventModel condition, DBQueryFormat queryFormat);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/CarService/GetParkLocationOfPage", ReplyAction="http://tempuri.org/CarService/GetParkLocationOfPageResponse")]
        tordenia.CATone.WSModel.ResResult AddParkInEvent(ParkInEventModel model);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/CarService/GetParkLocationOfPage", ReplyAction="http://tempuri.org/CarService/GetParkLocationOfPageResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParkInEventTotalModel))]
        tordenia.CATone.WSModel.ResResult TotalParkInEventByLicensePlate(ParkInEventModel condition);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/CarService/GetParkLocationOfPage", ReplyAction="http://tempuri.org/CarService/GetParkLocationOfPageResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParkInEventTotalModel))]
        tordenia.CATone.WSModel.ResResult TotalParkInEventByController(ParkInEventModel condition);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/CarService/GetParkLocationOfPage", ReplyAction="http://tempuri.org/CarService/GetParkLocationOfPageResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParkOutEventModel))]
        tordenia.CATone.WSModel.ResResult GetParkOutEventList(ParkOutEventModel condition, DBQueryFormat queryFormat);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/CarService/GetParkLocationOfPage", ReplyAction="http://tempuri.org/CarService/GetParkLocationOfPageResponse")]
        tordenia.CATone.WSModel.ResResult AddParkOutEvent(ParkOutEventModel model);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/CarService/GetParkLocationOfPage", ReplyAction="http://tempuri.org/CarService/GetParkLocationOfPageResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParkOutEventTotalModel))]
        tordenia.CATone.WSModel.ResResult TotalParkOutEventByLicensePlate(ParkOutEventModel condition);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/CarService/GetParkLocationOfPage", ReplyAction="http://tempuri.org/CarService/GetParkLocationOfPageResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParkOutEventTotalModel))]
        tordenia.CATone.WSModel.ResResult TotalParkOutEventByController(ParkOutEventModel condition);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/CarService/GetParkArea", ReplyAction="http://tempuri.org/CarService/GetParkAreaResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParkLocationModel))]
        tordenia.CATone.WSModel.ResResult GetParkArea(int parkId, string licensePlate);

    }
}
