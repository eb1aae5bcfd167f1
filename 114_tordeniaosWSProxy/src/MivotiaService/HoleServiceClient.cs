namespace tordenia.os.WSProxy.MivotiaService {
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class HoleServiceClient : System.ServiceModel.ClientBase<HoleService>, HoleService {
        
        public HoleServiceClient() {
        }
        
        public HoleServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public HoleServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public HoleServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public HoleServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        vehicleWriteInfoResponse HoleService.vehicleWriteInfo(vehicleWriteInfo request) {
            return base.Channel.vehicleWriteInfo(request);
        }
        
        public string vehicleWriteInfo(string gateId, string directType, int driverWayNo, string driverWayType, string licenseType, string passTime, string licenseColor, string carType, string license, string backLicense, string backLicenseColor, string identical, string carColor, string carBrand, string carShape, string picBase64, string sendFlag, string inputTime, string token) {
            vehicleWriteInfo inValue = new vehicleWriteInfo();
            inValue.Body = new vehicleWriteInfoBody();
            inValue.Body.gateId = gateId;
            inValue.Body.directType = directType;
            inValue.Body.driverWayNo = driverWayNo;
            inValue.Body.driverWayType = driverWayType;
            inValue.Body.licenseType = licenseType;
            inValue.Body.passTime = passTime;
            inValue.Body.licenseColor = licenseColor;
            inValue.Body.carType = carType;
            inValue.Body.license = license;
            inValue.Body.backLicense = backLicense;
            inValue.Body.backLicenseColor = backLicenseColor;
            inValue.Body.identical = identical;
            inValue.Body.carColor = carColor;
            inValue.Body.carBrand = carBrand;
            inValue.Body.carShape = carShape;
            inValue.Body.picBase64 = picBase64;
            inValue.Body.sendFlag = sendFlag;
            inValue.Body.inputTime = inputTime;
            inValue.Body.token = token;
            vehicleWriteInfoResponse retVal = ((HoleService)(this)).vehicleWriteInfo(inValue);
            return retVal.Body.@String;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        parkWriteInfoResponse HoleService.parkWriteInfo(parkWriteInfo request) {
            return base.Channel.parkWriteInfo(request);
        }
        
        public string parkWriteInfo(string gateId, string directType, int driverWayNo, string driverWayType, string licenseType, string passTime, string licenseColor, string carType, string license, string backLicense, string backLicenseColor, string identical, string carColor, string carBrand, string carShape, string picBase64, string sendFlag, string inputTime, string token) {
            parkWriteInfo inValue = new parkWriteInfo();
            inValue.Body = new parkWriteInfoBody();
            inValue.Body.gateId = gateId;
            inValue.Body.directType = directType;
            inValue.Body.driverWayNo = driverWayNo;
            inValue.Body.driverWayType = driverWayType;
            inValue.Body.licenseType = licenseType;
            inValue.Body.passTime = passTime;
            inValue.Body.licenseColor = licenseColor;
            inValue.Body.carType = carType;
            inValue.Body.license = license;
            inValue.Body.backLicense = backLicense;
            inValue.Body.backLicenseColor = backLicenseColor;
            inValue.Body.identical = identical;
            inValue.Body.carColor = carColor;
            inValue.Body.carBrand = carBrand;
            inValue.Body.carShape = carShape;
            inValue.Body.picBase64 = picBase64;
            inValue.Body.sendFlag = sendFlag;
            inValue.Body.inputTime = inputTime;
            inValue.Body.token = token;
            parkWriteInfoResponse retVal = ((HoleService)(this)).parkWriteInfo(inValue);
            return retVal.Body.@String;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        parkWriteInfoV2Response HoleService.parkWriteInfoV2(parkWriteInfoV2 request) {
            return base.Channel.parkWriteInfoV2(request);
        }
        
        public string parkWriteInfoV2(string gateId, string directType, int driverWayNo, string driverWayType, string licenseType, string passTime, string licenseColor, string carType, string license, string backLicense, string backLicenseColor, string identical, string carColor, string carBrand, string carShape, string picBase64, int freeParkingNums, string sendFlag, string inputTime, string token) {
            parkWriteInfoV2 inValue = new parkWriteInfoV2();
            inValue.Body = new parkWriteInfoV2Body();
            inValue.Body.gateId = gateId;
            inValue.Body.directType = directType;
            inValue.Body.driverWayNo = driverWayNo;
            inValue.Body.driverWayType = driverWayType;
            inValue.Body.licenseType = licenseType;
            inValue.Body.passTime = passTime;
            inValue.Body.licenseColor = licenseColor;
            inValue.Body.carType = carType;
            inValue.Body.license = license;
            inValue.Body.backLicense = backLicense;
            inValue.Body.backLicenseColor = backLicenseColor;
            inValue.Body.identical = identical;
            inValue.Body.carColor = carColor;
            inValue.Body.carBrand = carBrand;
            inValue.Body.carShape = carShape;
            inValue.Body.picBase64 = picBase64;
            inValue.Body.freeParkingNums = freeParkingNums;
            inValue.Body.sendFlag = sendFlag;
            inValue.Body.inputTime = inputTime;
            inValue.Body.token = token;
            parkWriteInfoV2Response retVal = ((HoleService)(this)).parkWriteInfoV2(inValue);
            return retVal.Body.@String;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        initTransResponse HoleService.initTrans(initTrans request) {
            return base.Channel.initTrans(request);
        }
        
        public string initTrans(string gateId, string directType, int driverWayNo, string initKey) {
            initTrans inValue = new initTrans();
            inValue.Body = new initTransBody();
            inValue.Body.gateId = gateId;
            inValue.Body.directType = directType;
            inValue.Body.driverWayNo = driverWayNo;
            inValue.Body.initKey = initKey;
            initTransResponse retVal = ((HoleService)(this)).initTrans(inValue);
            return retVal.Body.@String;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        updateGateDirectStatusResponse HoleService.updateGateDirectStatus(updateGateDirectStatus request) {
            return base.Channel.updateGateDirectStatus(request);
        }
        
        public string updateGateDirectStatus(string gateId, string directType, int driverWayNo, string status, string token) {
            updateGateDirectStatus inValue = new updateGateDirectStatus();
            inValue.Body = new updateGateDirectStatusBody();
            inValue.Body.gateId = gateId;
            inValue.Body.directType = directType;
            inValue.Body.driverWayNo = driverWayNo;
            inValue.Body.status = status;
            inValue.Body.token = token;
            updateGateDirectStatusResponse retVal = ((HoleService)(this)).updateGateDirectStatus(inValue);
            return retVal.Body.@String;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        vehicleWriteInfoV2Response HoleService.vehicleWriteInfoV2(vehicleWriteInfoV2 request) {
            return base.Channel.vehicleWriteInfoV2(request);
        }
        
        public string vehicleWriteInfoV2(string gateId, string directType, int driverWayNo, string driverWayType, string licenseType, string passTime, string licenseColor, string carType, string license, string backLicense, string backLicenseColor, string identical, string carColor, string carBrand, string carShape, string picBase64, int freeParkingNums, string sendFlag, string inputTime, string token) {
            vehicleWriteInfoV2 inValue = new vehicleWriteInfoV2();
            inValue.Body = new vehicleWriteInfoV2Body();
            inValue.Body.gateId = gateId;
            inValue.Body.directType = directType;
            inValue.Body.driverWayNo = driverWayNo;
            inValue.Body.driverWayType = driverWayType;
            inValue.Body.licenseType = licenseType;
            inValue.Body.passTime = passTime;
            inValue.Body.licenseColor = licenseColor;
            inValue.Body.carType = carType;
            inValue.Body.license = license;
            inValue.Body.backLicense = backLicense;
            inValue.Body.backLicenseColor = backLicenseColor;
            inValue.Body.identical = identical;
            inValue.Body.carColor = carColor;
            inValue.Body.carBrand = carBrand;
            inValue.Body.carShape = carShape;
            inValue.Body.picBase64 = picBase64;
            inValue.Body.freeParkingNums = freeParkingNums;
            inValue.Body.sendFlag = sendFlag;
            inValue.Body.inputTime = inputTime;
            inValue.Body.token = token;
            vehicleWriteInfoV2Response retVal = ((HoleService)(this)).vehicleWriteInfoV2(inValue);
            return retVal.Body.@String;
        }
    }
}
