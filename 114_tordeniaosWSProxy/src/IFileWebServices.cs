namespace tordenia.os.WSProxy 
{
    using System.Xml.Serialization;
    using System;
    using System.CodeDom.Compiler;
    using System.ServiceModel;
    using System.ComponentModel;
    
    [ServiceContractAttribute(ConfigurationName = "FileWebServices.IFileServices")]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public interface IFileWebServices
    {
        
        [OperationContractAttribute(Action = "http://tempuri.org/IFileServices/UploadImg", ReplyAction = "http://tempuri.org/IFileServices/UploadImgResponse")]
        tordenia.os.WSModel.FileWebServices.ResUploadImgModel UploadImg(byte[] ImgByte, string SavePath);
        
        [OperationContractAttribute(Action = "http://tempuri.org/IFileServices/Load", ReplyAction = "http://tempuri.org/IFileServices/LoadResponse")]
        void Load();
        
        [OperationContractAttribute(Action = "http://tempuri.org/IFileServices/GetImg", ReplyAction = "http://tempuri.org/IFileServices/GetImgResponse")]
        tordenia.os.WSModel.FileWebServices.ResImgPathLst GetImg(tordenia.os.WSModel.FileWebServices.ReqImgPathLst req);
        
        [OperationContractAttribute(Action = "http://tempuri.org/IFileServices/GetImgUrl", ReplyAction = "http://tempuri.org/IFileServices/GetImgUrlResponse")]
        tordenia.os.WSModel.FileWebServices.ResImgUrlLst GetImgUrl(tordenia.os.WSModel.FileWebServices.ReqImgPathLst req);
        
        [OperationContractAttribute(Action = "http://tempuri.org/IFileServices/UpdateLed", ReplyAction = "http://tempuri.org/IFileServices/UpdateLedResponse")]
        tordenia.os.WSModel.FileWebServices.ResBaseModel UpdateLed(int arrowAspect, string ledname = "", string ledno = "", int arrowToLeft = 4, string leftShow = "", string rightShow = "");
        
        [OperationContractAttribute(Action = "http://tempuri.org/IFileServices/SetLedRemain", ReplyAction = "http://tempuri.org/IFileServices/SetLedRemainResponse")]
        tordenia.os.WSModel.FileWebServices.ResBaseModel SetLedRemain(tordenia.os.WSModel.FileWebServices.PLS_LedInfo ledInfo);
        
        [OperationContractAttribute(Action = "http://tempuri.org/IFileServices/SetParkingLightStatus", ReplyAction = "http://tempuri.org/IFileServices/SetParkingLightStatusResponse")]
        tordenia.os.WSModel.FileWebServices.ResBaseModel SetParkingLightStatus(tordenia.os.WSModel.FileWebServices.PLS_ParkingLightInfo entity);
        
        [OperationContractAttribute(Action = "http://tempuri.org/IFileServices/SetBookingLed", ReplyAction = "http://tempuri.org/IFileServices/SetBookingLedResponse")]
        tordenia.os.WSModel.FileWebServices.ResBaseModel SetBookingLed(string ledNo, string firstRowText, string secondRowText);
        
        [OperationContractAttribute(Action = "http://tempuri.org/IFileServices/GetSnap", ReplyAction = "http://tempuri.org/IFileServices/GetSnapResponse")]
        tordenia.os.WSModel.FileWebServices.ResUploadImgModel GetSnap(string ParkLotNo);
    }
}
