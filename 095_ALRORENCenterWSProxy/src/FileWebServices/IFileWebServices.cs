using ALROREN.Center.WSModel;

namespace ALROREN.Center.WSProxy.FileWebServices
{
    /// <summary>
    /// 图片服务类
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName = "FileWebServices.IFileServices")]
    public interface IFileWebServices
    {
        /// <summary>
        /// 上传图片
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/IFileServices/UploadImg", ReplyAction = "http://tempuri.org/IFileServices/UploadImgResponse")]
        ALROREN.Center.WSModel.ResUploadImgModel UploadImg(byte[] ImgByte, string SavePath);

        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/IFileServices/Load", ReplyAction = "http://tempuri.org/IFileServices/LoadResponse")]
        void Load();

        /// <summary>
        /// 批量获取图片
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/IFileServices/GetImg", ReplyAction = "http://tempuri.org/IFileServices/GetImgResponse")]
        ALROREN.Center.WSModel.ResImgPathLst GetImg(ALROREN.Center.WSModel.ReqImgPathLst req);

        /// <summary>
        /// 获取远程图片地址
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/IFileServices/GetImgUrl", ReplyAction = "http://tempuri.org/IFileServices/GetImgUrlResponse")]
        ResImgUrlLst GetImgUrl(ReqImgPathLst req);

        /// <summary>
        /// 调整显示屏
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/IFileServices/UpdateLed", ReplyAction = "http://tempuri.org/IFileServices/UpdateLedResponse")]
        ALROREN.Center.WSModel.ResBaseModel UpdateLed(int arrowAspect, string ledname = "", string ledno = "", int arrowToLeft = 4, string leftShow = "", string rightShow = "");

        /// <summary>
        /// 设置指定显示屏内容(余位信息)
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/IFileServices/SetLedRemain", ReplyAction = "http://tempuri.org/IFileServices/SetLedRemainResponse")]
        ResBaseModel SetLedRemain(PLS_LedInfo ledInfo);

        /// <summary>
        /// 设置灯塔信号灯器实体
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/IFileServices/SetParkingLightStatus", ReplyAction = "http://tempuri.org/IFileServices/SetParkingLightStatusResponse")]
        ResBaseModel SetParkingLightStatus(PLS_ParkingLightInfo entity);

        /// <summary>
        /// 预约车位引导
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/IFileServices/SetBookingLed", ReplyAction = "http://tempuri.org/IFileServices/SetBookingLedResponse")]
        ResBaseModel SetBookingLed(string ledNo, string firstRowText, string secondRowText);

        /// <summary>
        /// 获取摄像头抓拍图片
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/IFileServices/GetSnap", ReplyAction = "http://tempuri.org/IFileServices/GetSnapResponse")]
        ResUploadImgModel GetSnap(string ParkLotNo);
    }
}
