namespace tordenia.os.WSProxy {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class FileWebServicesClient : System.ServiceModel.ClientBase<IFileWebServices>, IFileWebServices {
        
        public FileWebServicesClient() {
        }
        
        public FileWebServicesClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public FileWebServicesClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public FileWebServicesClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public FileWebServicesClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public tordenia.os.WSModel.FileWebServices.ResUploadImgModel UploadImg(byte[] ImgByte, string SavePath) {
            return base.Channel.UploadImg(ImgByte, SavePath);
        }
        
        public void Load() {
            base.Channel.Load();
        }
        
        public tordenia.os.WSModel.FileWebServices.ResImgPathLst GetImg(tordenia.os.WSModel.FileWebServices.ReqImgPathLst req) {
            return base.Channel.GetImg(req);
        }
        
        public tordenia.os.WSModel.FileWebServices.ResImgUrlLst GetImgUrl(tordenia.os.WSModel.FileWebServices.ReqImgPathLst req) {
            return base.Channel.GetImgUrl(req);
        }
        
        public tordenia.os.WSModel.FileWebServices.ResUploadImgModel GetSnap(string ParkLotNo) {
            return base.Channel.GetSnap(ParkLotNo);
        }
        
        public tordenia.os.WSModel.FileWebServices.ResBaseModel UpdateLed(int arrowAspect, string ledname="", string ledno="", int arrowToLeft=4, string leftShow="", string rightShow="") {
            return base.Channel.UpdateLed(arrowAspect, ledname, ledno, arrowToLeft, leftShow, rightShow);
        }
        
        public tordenia.os.WSModel.FileWebServices.ResBaseModel SetLedRemain(tordenia.os.WSModel.FileWebServices.PLS_LedInfo ledInfo) {
            return base.Channel.SetLedRemain(ledInfo);
        }
        
        public tordenia.os.WSModel.FileWebServices.ResBaseModel SetParkingLightStatus(tordenia.os.WSModel.FileWebServices.PLS_ParkingLightInfo entity) {
            return base.Channel.SetParkingLightStatus(entity);
        }
        
        public tordenia.os.WSModel.FileWebServices.ResBaseModel SetBookingLed(string ledNo, string firstRowText, string secondRowText) {
            return base.Channel.SetBookingLed(ledNo, firstRowText, secondRowText);
        }
    }
}
