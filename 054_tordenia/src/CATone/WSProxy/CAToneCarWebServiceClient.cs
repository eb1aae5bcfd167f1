namespace tordenia.CATone.WSProxy {
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class CAToneCarWebServiceClient : System.ServiceModel.ClientBase<tordenia.CATone.WSProxy.CAToneCarWebService>, tordenia.CATone.WSProxy.CAToneCarWebService {
        
        public CAToneCarWebServiceClient() {
        }
        
        public CAToneCarWebServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public CAToneCarWebServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public CAToneCarWebServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public CAToneCarWebServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public tordenia.CATone.WSModel.ResResult NoticeInPark(
                    int areaId, 
                    int deviceID, 
                    byte credentialType, 
                    string credential, 
                    string mobile, 
                    string mobileAuthNo, 
                    int operUserID) {
            return base.Channel.NoticeInPark(areaId, deviceID, credentialType, credential, mobile, mobileAuthNo, operUserID);
        }

        public tordenia.CATone.WSModel.ResResult NoticeInPark2(int areaId, int deviceID, byte credentialType, string credential, string mobile, string mobileAuthNo, int operUserID, int scanTool, string rnd)
        {
            return base.Channel.NoticeInPark2(areaId, deviceID, credentialType, credential, mobile, mobileAuthNo, operUserID, scanTool, rnd);
        }
        
        public tordenia.CATone.WSModel.ResResult GetParkInRecord(
                    int areaId, 
                    int userId, 
                    string licensePlate) {
            return base.Channel.GetParkInRecord(areaId, userId, licensePlate);
        }
        
        public tordenia.CATone.WSModel.ResResult NoticeOutPark(
                    int areaId, 
                    int deviceID, 
                    byte credentialType, 
                    string credential, 
                    string mobile, 
                    string mobileAuthNo, 
                    int operUserID, 
                    int scanTool, 
                    string rnd) {
            return base.Channel.NoticeOutPark(areaId, deviceID, credentialType, credential, mobile, mobileAuthNo, operUserID, scanTool, rnd);
        }
        
        public tordenia.CATone.WSModel.ResResult UploadInData(
                    int areaId, 
                    int cardInId, 
                    string cardNo, 
                    string licensePlate, 
                    System.DateTime inDate, 
                    string bookingNo) {
            return base.Channel.UploadInData(areaId, cardInId, cardNo, licensePlate, inDate, bookingNo);
        }
        
        public tordenia.CATone.WSModel.ResResult UploadOutData(
                    int areaId, 
                    int cardInId, 
                    System.DateTime outDate) {
            return base.Channel.UploadOutData(areaId, cardInId, outDate);
        }
        
        public tordenia.CATone.WSModel.ResResult LockCar(
                    int areaId, 
                    int userId, 
                    string licensePlate) {
            return base.Channel.LockCar(areaId, userId, licensePlate);
        }
        
        public tordenia.CATone.WSModel.ResResult ConfirmLockCar(long msgId) {
            return base.Channel.ConfirmLockCar(msgId);
        }
        
        public tordenia.CATone.WSModel.ResResult ConfirmUnlockCarByLP(string licensePlate) {
            return base.Channel.ConfirmUnlockCarByLP(licensePlate);
        }
        
        public tordenia.CATone.WSModel.ResResult CancelLockCar(long msgId) {
            return base.Channel.CancelLockCar(msgId);
        }
        
        public tordenia.CATone.WSModel.ResResult NoticeUnlockCar(string licensePlate) {
            return base.Channel.NoticeUnlockCar(licensePlate);
        }
        
        public tordenia.CATone.WSModel.ResResult ConfirmUnlockCar(long msgId) {
            return base.Channel.ConfirmUnlockCar(msgId);
        }

        public tordenia.CATone.WSModel.ResResult GetParkInInfo(int areaId, string credentialtype, string credential, string starttime, string endtime)
        {
            return base.Channel.GetParkInInfo(areaId, credentialtype, credential, starttime, endtime);
        }

        public tordenia.CATone.WSModel.ResResult GetCarInOut(
                    int areaId, 
                    int userId, 
                    string licensePlate) {
            return base.Channel.GetCarInOut(areaId, userId, licensePlate);
        }
        
        public tordenia.CATone.WSModel.ResResult GetCarInOutList(tordenia.CATone.WSModel.CarInOutModel condition, tordenia.CATone.WSModel.DBQueryFormat queryFormat) {
            return base.Channel.GetCarInOutList(condition, queryFormat);
        }
        
        public tordenia.CATone.WSModel.ResResult GetCurrCarInOutListPage(tordenia.CATone.WSModel.CarInOutModel condition, int rowCount, int pageNo) {
            return base.Channel.GetCurrCarInOutListPage(condition, rowCount, pageNo);
        }
        
        public tordenia.CATone.WSModel.ResResult DeleteOutPark(
                    int areaId, 
                    int cardInId) {
            return base.Channel.DeleteOutPark(areaId, cardInId);
        }
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/CarService/SelfFindCar", ReplyAction="http://tempuri.org/CarService/SelfFindCarResponse")]
        public tordenia.CATone.WSModel.ResResult SelfFindCar(
                    int areaId, 
                    int deviceId, 
                    int userId, 
                    int scanTool, 
                    string licensePlate) {
            return base.Channel.SelfFindCar(areaId, deviceId, userId, scanTool, licensePlate);
        }
        
        public tordenia.CATone.WSModel.ResResult UpdateNopswPayCar(
                    int areaId, 
                    string plateNumber, 
                    int signStatus, 
                    int payStatus, 
                    string plateColor) {
            return base.Channel.UpdateNopswPayCar(areaId, plateNumber, signStatus, payStatus, plateColor);
        }
        
        public tordenia.CATone.WSModel.ResResult GetParkLocationOfPage(tordenia.CATone.WSModel.ParkLocationModel condition, tordenia.CATone.WSModel.DBQueryFormat queryFormat) {
            return base.Channel.GetParkLocationOfPage(condition, queryFormat);
        }
        
        public tordenia.CATone.WSModel.ResResult GetParkInEventList(tordenia.CATone.WSModel.ParkInEventModel condition, tordenia.CATone.WSModel.DBQueryFormat queryFormat) {
            return base.Channel.GetParkInEventList(condition, queryFormat);
        }
        
        public tordenia.CATone.WSModel.ResResult AddParkInEvent(tordenia.CATone.WSModel.ParkInEventModel model) {
            return base.Channel.AddParkInEvent(model);
        }
        
        public tordenia.CATone.WSModel.ResResult TotalParkInEventByLicensePlate(tordenia.CATone.WSModel.ParkInEventModel condition) {
            return base.Channel.TotalParkInEventByLicensePlate(condition);
        }
        
        public tordenia.CATone.WSModel.ResResult TotalParkInEventByController(tordenia.CATone.WSModel.ParkInEventModel condition) {
            return base.Channel.TotalParkInEventByController(condition);
        }
        
        public tordenia.CATone.WSModel.ResResult GetParkOutEventList(tordenia.CATone.WSModel.ParkOutEventModel condition, tordenia.CATone.WSModel.DBQueryFormat queryFormat) {
            return base.Channel.GetParkOutEventList(condition, queryFormat);
        }
        
        public tordenia.CATone.WSModel.ResResult AddParkOutEvent(tordenia.CATone.WSModel.ParkOutEventModel model) {
            return base.Channel.AddParkOutEvent(model);
        }
        
        public tordenia.CATone.WSModel.ResResult TotalParkOutEventByLicensePlate(tordenia.CATone.WSModel.ParkOutEventModel condition) {
            return base.Channel.TotalParkOutEventByLicensePlate(condition);
        }
        
        public tordenia.CATone.WSModel.ResResult GetParkArea(int parkId, string licensePlate) {
            return base.Channel.GetParkArea(parkId, licensePlate);
        }

        public tordenia.CATone.WSModel.ResResult TotalParkOutEventByController(tordenia.CATone.WSModel.ParkOutEventModel condition)
        {
            return base.Channel.TotalParkOutEventByController(condition);
        }
    }
}
