namespace ALROREN.Center.WSProxy.ShakeWebService {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="ShakeWebService.ShakeSoap")]
    public interface ShakeSoap {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetQrCode", ReplyAction="*")]
        GetQrCodeResponse GetQrCode(GetQrCodeRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/RegisterGuest", ReplyAction="*")]
        RegisterGuestResponse RegisterGuest(RegisterGuestRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/RegisterGuest2", ReplyAction="*")]
        RegisterGuest2Response RegisterGuest2(RegisterGuest2Request request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/RegisterGuest3", ReplyAction="*")]
        RegisterGuest3Response RegisterGuest3(RegisterGuest3Request request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/DeleteFaceData", ReplyAction="*")]
        DeleteFaceDataResponse DeleteFaceData(DeleteFaceDataRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LogoutFaceData", ReplyAction="*")]
        LogoutFaceDataResponse LogoutFaceData(LogoutFaceDataRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ToBlack", ReplyAction="*")]
        ToBlackResponse ToBlack(ToBlackRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ToWhile", ReplyAction="*")]
        ToWhileResponse ToWhile(ToWhileRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/FaceDistributed", ReplyAction="*")]
        FaceDistributedResponse FaceDistributed(FaceDistributedRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetDynamicQRCodeByDev", ReplyAction="*")]
        GetDynamicQRCodeResponse GetDynamicQRCodeByDev(GetDynamicQRCodeByDevRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetDynamicQRCode", ReplyAction="*")]
        GetDynamicQRCodeResponse GetDynamicQRCode(GetDynamicQRCodeRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetStaticQRCodeByCardID", ReplyAction="*")]
        GetStaticQRCodeByCardIDResponse GetStaticQRCodeByCardID(GetStaticQRCodeByCardIDRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetDoorBluetooth", ReplyAction="*")]
        GetDoorBluetoothResponse GetDoorBluetooth(GetDoorBluetoothRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Add", ReplyAction="*")]
        AddResponse Add(AddRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Update", ReplyAction="*")]
        UpdateResponse Update(UpdateRequest request);
    }
}
