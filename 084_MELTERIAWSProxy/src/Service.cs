using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.ServiceModel;
using System.Xml.Serialization;
using ALROREN.Center.WSModel;
using TordeNia.ParkLotSystem.Entity;

namespace MELTERIA.WSProxy
{
    [DebuggerStepThroughAttribute()]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class FileWebServicesClient : System.ServiceModel.ClientBase<MELTERIA.WSProxy.IFileWebServices>, MELTERIA.WSProxy.IFileWebServices
    {

        public FileWebServicesClient()
        {
        }

        public FileWebServicesClient(string endpointConfigurationName) :
                base(endpointConfigurationName)
        {
        }

        public FileWebServicesClient(string endpointConfigurationName, string remoteAddress) :
                base(endpointConfigurationName, remoteAddress)
        {
        }

        public FileWebServicesClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) :
                base(endpointConfigurationName, remoteAddress)
        {
        }

        public FileWebServicesClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) :
                base(binding, remoteAddress)
        {
        }

        public ResUploadImgModel GetSnap(string ParkLotNo)
        {
            return base.Channel.GetSnap(ParkLotNo);
        }

        public ResUploadImgModel UploadImg(byte[] ImgByte, string SavePath)
        {
            return base.Channel.UploadImg(ImgByte, SavePath);
        }

        public void Load()
        {
            base.Channel.Load();
        }

        public ResImgPathLst GetImg(ReqImgPathLst req)
        {
            return base.Channel.GetImg(req);
        }

        public ResImgUrlLst GetImgUrl(ReqImgPathLst req)
        {
            return base.Channel.GetImgUrl(req);
        }

        public bool ParkLotStatusUpdate(PLS_ParkLotStatus entity)
        {
            return base.Channel.ParkLotStatusUpdate(entity);
        }

        public bool LEDShow(string NodeIP, int NodePlace, int Num)
        {
            return base.Channel.LEDShow(NodeIP, NodePlace, Num);
        }

        public bool Today_TotalShow(int Total)
        {
            return base.Channel.Today_TotalShow(Total);
        }

        public bool CarIn(int ParkInTotal)
        {
            return base.Channel.CarIn(ParkInTotal);
        }

        public bool CarOut(int ParkInTotal)
        {
            return base.Channel.CarOut(ParkInTotal);
        }

        public bool CalcTotal(string Area, int ParkInTotal)
        {
            return base.Channel.CalcTotal(Area, ParkInTotal);
        }

        public PLS_ParkLotInfo[] GetParkLotInfos(PLS_ParkLotInfo condition)
        {
            return base.Channel.GetParkLotInfos(condition);
        }

        public ResBaseModel SyncBookingInfo(int syncType, string parkLotNo, string licensePlate, DateTime startTime, DateTime expireTime)
        {
            return base.Channel.SyncBookingInfo(syncType, parkLotNo, licensePlate, startTime, expireTime);
        }
    }

    /// <summary>
    /// IFileServices 的合同类型
    /// </summary>
    [ServiceContractAttribute(ConfigurationName = "FileWebServices.IFileServices")]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public interface IFileWebServices
    {
        [OperationContractAttribute(Action = "http://tempuri.org/IFileServices/GetSnap", ReplyAction = "http://tempuri.org/IFileServices/GetSnapResponse")]
        ResUploadImgModel GetSnap(string ParkLotNo);

        [OperationContractAttribute(Action = "http://tempuri.org/IFileServices/UploadImg", ReplyAction = "http://tempuri.org/IFileServices/UploadImgResponse")]
        ResUploadImgModel UploadImg(byte[] ImgByte, string SavePath);

        [OperationContractAttribute(Action = "http://tempuri.org/IFileServices/Load", ReplyAction = "http://tempuri.org/IFileServices/LoadResponse")]
        void Load();

        [OperationContractAttribute(Action = "http://tempuri.org/IFileServices/GetImg", ReplyAction = "http://tempuri.org/IFileServices/GetImgResponse")]
        ResImgPathLst GetImg(ReqImgPathLst req);

        [OperationContractAttribute(Action = "http://tempuri.org/IFileServices/GetImgUrl", ReplyAction = "http://tempuri.org/IFileServices/GetImgUrlResponse")]
        ResImgUrlLst GetImgUrl(ReqImgPathLst req);

        [OperationContractAttribute(Action = "http://tempuri.org/IFileServices/ParkLotStatusUpdate", ReplyAction = "http://tempuri.org/IFileServices/ParkLotStatusUpdateResponse")]
        bool ParkLotStatusUpdate(PLS_ParkLotStatus entity);

        [OperationContractAttribute(Action = "http://tempuri.org/IFileServices/LEDShow", ReplyAction = "http://tempuri.org/IFileServices/LEDShowResponse")]
        bool LEDShow(string NodeIP, int NodePlace, int Num);

        [OperationContractAttribute(Action = "http://tempuri.org/IFileServices/Today_TotalShow", ReplyAction = "http://tempuri.org/IFileServices/Today_TotalShowResponse")]
        bool Today_TotalShow(int Total);

        [OperationContractAttribute(Action = "http://tempuri.org/IFileServices/CarIn", ReplyAction = "http://tempuri.org/IFileServices/CarInResponse")]
        bool CarIn(int ParkInTotal);

        [OperationContractAttribute(Action = "http://tempuri.org/IFileServices/CarOut", ReplyAction = "http://tempuri.org/IFileServices/CarOutResponse")]
        bool CarOut(int ParkInTotal);

        [OperationContractAttribute(Action = "http://tempuri.org/IFileServices/CalcTotal", ReplyAction = "http://tempuri.org/IFileServices/CalcTotalResponse")]
        bool CalcTotal(string Area, int ParkInTotal);

        [OperationContractAttribute(Action = "http://tempuri.org/IFileServices/GetParkLotInfos", ReplyAction = "http://tempuri.org/IFileServices/GetParkLotInfosResponse")]
        PLS_ParkLotInfo[] GetParkLotInfos(PLS_ParkLotInfo condition);


        [OperationContractAttribute(Action = "http://tempuri.org/IFileServices/SyncBookingInfo", ReplyAction = "http://tempuri.org/IFileServices/SyncBookingInfoResponse")]
        ResBaseModel SyncBookingInfo(int syncType, string parkLotNo, string licensePlate, DateTime startTime, DateTime expireTime);
    }
}
