namespace ALROREN.Center.WSProxy.FileWebServices
{

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0"), System.Diagnostics.DebuggerStepThroughAttribute()]
    public class FileWebServicesClient : System.ServiceModel.ClientBase<IFileWebServices>, IFileWebServices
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


        /// <summary>
        /// 单独上传；返回图图片路径
        /// </summary>
        public ALROREN.Center.WSModel.ResUploadImgModel UploadImg(byte[] ImgByte, string SavePath)
        {
            return base.Channel.UploadImg(ImgByte, SavePath);
        }

        /// <summary>
        /// 控制服务主动发起ping文件服务
        /// </summary>
        public void Load()
        {
            base.Channel.Load();
        }

        /// <summary>
        /// 根据图片路径获取图片字节流
        /// </summary>
        /// <param name="req">图片名列表</param>
        /// <returns>返回图片数据</returns>
        public ALROREN.Center.WSModel.ResImgPathLst GetImg(ALROREN.Center.WSModel.ReqImgPathLst req)
        {
            return base.Channel.GetImg(req);
        }

        /// <summary>
        /// 根据图片路径获取文件访问路径
        /// </summary>
        /// <param name="req">图片路径</param>
        /// <returns>返回图片路径列表</returns>
        public ALROREN.Center.WSModel.ResImgUrlLst GetImgUrl(ALROREN.Center.WSModel.ReqImgPathLst req)
        {
            return base.Channel.GetImgUrl(req);
        }

        /// <summary>
        /// 根据车位编号获取图片
        /// 只是为了提供获取停车场快照的图片
        /// </summary>
        /// <param name="ParkLotNo">车位编号</param>
        /// <returns>返回图片</returns>
        public ALROREN.Center.WSModel.ResUploadImgModel GetSnap(string ParkLotNo)
        {
            return base.Channel.GetSnap(ParkLotNo);
        }

        /// <summary>
        /// 车位Led屏联网版用
        /// </summary>
        public ALROREN.Center.WSModel.ResBaseModel UpdateLed(int arrowAspect,string ledname="", string ledno="", int arrowToLeft=4, string leftShow="", string rightShow="")
        {
            return base.Channel.UpdateLed(arrowAspect, ledname, ledno, arrowToLeft, leftShow, rightShow);
        }

        public ALROREN.Center.WSModel.ResBaseModel SetLedRemain(ALROREN.Center.WSModel.PLS_LedInfo ledInfo) {
            return base.Channel.SetLedRemain(ledInfo);
        }

        /// <summary>
        /// 车位灯接口
        /// </summary>
        public ALROREN.Center.WSModel.ResBaseModel SetParkingLightStatus(ALROREN.Center.WSModel.PLS_ParkingLightInfo entity) {
            return this.Channel.SetParkingLightStatus(entity);
        }
        


        public ALROREN.Center.WSModel.ResBaseModel SetBookingLed(string ledNo, string firstRowText, string secondRowText)
        {
            return Channel.SetBookingLed(ledNo,firstRowText,secondRowText);
        }
    }
}
