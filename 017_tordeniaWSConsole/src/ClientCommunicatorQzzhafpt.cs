/*
 * Plugs Qzzhafpt uploads into the ClientSyncCommunicator base. InitHandler sets the upload
 * intervals and subscribes three handlers. Each handler casts e.Request, checks it, sends it
 * through QzzhafptService with the configured AppID and AppSecret, and writes the outcome to
 * e.Response. Records and controllers that lack needed data get a local 300 or 500 response
 * without a service call.
 */
using tordenia.os.Custom.Qzzhafpt;
using tordenia.os.Park.Controller;
using tordenia.os.Pub.Sync.HstParkEnter;
using tordenia.os.Pub.Sync.HstParkLeave;
using tordenia.os.Util;

namespace tordenia.WSConsole
{
    public class ClientCommunicatorQzzhafpt : ClientSyncCommunicator
    {
        public ClientCommunicatorQzzhafpt(string ip, int port) : base(ip, port)
        {
        }

        protected override void InitHandler()
        {
            // Entry and exit uploads share AddCarLogInterval, and the HZuId check on exit uploads
            // is turned off.
            CheckHZuIdOnUploadParkingLeave = false;
            UploadParkControllerInfoInterval = QzzhafptConfig.AddCarDeviceInterval;
            UploadParkingEnterInterval = QzzhafptConfig.AddCarLogInterval;
            UploadParkingLeaveInterval = QzzhafptConfig.AddCarLogInterval;
            UploadCarInDataHandler += UploadParkIn;
            UploadCarOutDataHandler += UploadParkingLeave;
            UploadParkControllerInfoHandler += UploadParkControllerInfo;
        }

        //上传入口机信息
        protected void UploadParkControllerInfo(object sender, ClientSyncCommunicatorEventArgs e)
        {
            // e.Request is cast directly, so a request of another type throws
            // InvalidCastException.
            var parkController = (ControllerModel)e.Request;
            if (string.IsNullOrEmpty(parkController.CtrlRoadName))
            {
                e.Response = new ClientSyncCommunicatorResponse(500, $"{parkController.FullName}连接道路名称为空");
                return;
            }
            if (string.IsNullOrEmpty(parkController.InstallAddress))
            {
                e.Response = new ClientSyncCommunicatorResponse(500, $"{parkController.FullName}安装地址为空");
                return;
            }

            var item = QzzhafptCarDeviceInfo.From(parkController);
            var syncService = ObjectFactory.GetService<QzzhafptService>();
            var res = syncService.AddCarDevice(QzzhafptConfig.AppID, QzzhafptConfig.AppSecret, item);
            // ErrCode 2002 becomes a 300 response saying the device was already added; any other
            // result is passed through ClientSyncCommunicatorResponse.From.
            if (res.ErrCode == 2002)
            {
                e.Response = new ClientSyncCommunicatorResponse(300, $"{parkController.FullName}设备已经添加过了");
                return;
            }
            e.Response = ClientSyncCommunicatorResponse.From(res);
        }

        //上传入场
        protected void UploadParkIn(object sender, ClientSyncCommunicatorEventArgs e)
        {
            var carRecord = (HstParkEnterModel)e.Request;
            // An entry with no HZfile gets a 300 response and is not sent.
            if (string.IsNullOrEmpty(carRecord.HZfile))
            {
                e.Response = new ClientSyncCommunicatorResponse(300, $"{carRecord.CarNumber}入场图片为空，不需要上传");
                return;
            }

            var item = QzzhafptCarRecord.From(carRecord);
            var syncService = ObjectFactory.GetService<QzzhafptService>();
            var res = syncService.AddCarLog(QzzhafptConfig.AppID, QzzhafptConfig.AppSecret, item);
            e.Response = ClientSyncCommunicatorResponse.From(res);
        }

        //上传出场
        protected void UploadParkingLeave(object sender, ClientSyncCommunicatorEventArgs e)
        {
            var carRecord = (HstParkLeaveModel)e.Request;
            // An exit with no HZfile gets a 300 response and is not sent.
            if (string.IsNullOrEmpty(carRecord.HZfile))
            {
                e.Response = new ClientSyncCommunicatorResponse(300, $"{carRecord.CarNumber}出场图片为空，不需要上传");
                return;
            }

            var item = QzzhafptCarRecord.From(carRecord);
            var syncService = ObjectFactory.GetService<QzzhafptService>();
            var res = syncService.AddCarLog(QzzhafptConfig.AppID, QzzhafptConfig.AppSecret, item);
            e.Response = ClientSyncCommunicatorResponse.From(res);
        }
    }
}
