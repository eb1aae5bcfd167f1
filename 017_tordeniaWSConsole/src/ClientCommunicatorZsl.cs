/*
 * Sends park entry and exit events to the Zsl service. InitHandler subscribes two handlers to the
 * sync communicator's upload events. Each handler turns the incoming request into a ZslHead and
 * ZslData pair, uploads it and stores the result on the event args as the reply. The handlers
 * differ only in the request type they cast to and in Direction, "1" for entry and "2" for exit.
 * Lane number and name come from the controller found at the request's HZentryNum address.
 */
using tordenia.os.Custom.Zsl;
using tordenia.os.Pub.Sync.HstParkEnter;
using tordenia.os.Pub.Sync.HstParkLeave;
using tordenia.os.Util;
using tordenia.os.Park.Controller;
using System;
using tordenia.os.Park.Car;

namespace tordenia.WSConsole
{
    class ClientCommunicatorZsl:ClientSyncCommunicator
    {
        public ClientCommunicatorZsl(string ip, int port)
            : base(ip, port)
        {

        }

        #region 通信业务


        /// <summary>
        /// These use +=, so they add to any handlers already subscribed; calling this twice would
        /// run each upload twice.
        /// </summary>
        protected override void InitHandler()
        {
            this.UploadCarInDataHandler += UploadParkIn;
            this.UploadCarOutDataHandler += UploadParkingLeave;
        }

        protected void UploadParkIn(object sender, ClientSyncCommunicatorEventArgs e)
        {
            // The cast throws InvalidCastException when the event carries a different request
            // type.
            var request = (HstParkEnterModel)e.Request;
            //根据入口气车辆识别器地址查询气车辆识别器编号
            var service = ObjectFactory.GetService<ControllerService>();
            var controllerModel = service.GetControllerByAddress(request.HZentryNum);
            string controllerNo = "", laneName = "";
            // With no controller at that address, the lane id and name are sent as empty strings
            // instead of failing.
            if (controllerModel != null)
            {
                controllerNo = controllerModel.ControllerNo;
                laneName = controllerModel.FullName ?? "";
            }
            var zslService = ObjectFactory.GetService<ZslService>();
            ZslHead zslHead = new ZslHead();
            zslHead.ParkId = ZslConfig.ParkId;
            zslHead.ParkName = ZslConfig.ParkName;
            // The upload time is local time formatted to the second.
            zslHead.UploadTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            zslHead.Version = ZslConfig.Version;
            var imgUrl = "";
            // state stays 2 when no image is sent and becomes 1 only when image access is enabled
            // and a file path exists.
            int state = 2;
            if(ZslConfig.Accessible == "1" && !string.IsNullOrEmpty(request.HZfile))
            {
                // The local picture folder prefix is swapped for the configured web address and
                // backslashes become forward slashes, turning a stored file path into a web path.
                imgUrl = request.HZfile.Replace(Config.Get("fileservice.picture.path"), Config.Get("fileservice.picture.website")).Replace("\\", "/");
                state = 1;
            }
            ZslData zslData = new ZslData();
            zslData.Seqno = request.BizSn.ToString();
            zslData.PlateNumber = request.CarNumber;
            zslData.LaneId = controllerNo;
            zslData.LaneName = laneName;
            zslData.Direction = "1";
            // VoucherType "21" gives AuthType 1; every other value, including null, gives 2.
            zslData.AuthType = request.VoucherType == "21" ? 1 : 2;
            zslData.ImageUrl = imgUrl;
            zslData.PlateType = "02";
            zslData.VehicleColor = "";
            zslData.State = state;
            var result = zslService.UploadParkInOut(zslHead, zslData);
            // The handler's answer goes back through e.Response, which is how the caller receives
            // the upload result.
            e.Response = ClientSyncCommunicatorResponse.From(result);
        }

        protected void UploadParkingLeave(object sender, ClientSyncCommunicatorEventArgs e)
        {
            // The cast throws InvalidCastException when the event carries a different request
            // type.
            var request = (HstParkLeaveModel)e.Request;
            //根据入口气车辆识别器地址查询气车辆识别器编号
            var service = ObjectFactory.GetService<ControllerService>();
            // The exit record also looks up its lane through HZentryNum, the same field the entry
            // handler uses.
            var controllerModel = service.GetControllerByAddress(request.HZentryNum);
            string controllerNo = "", laneName = "";
            if (controllerModel != null)
            {
                controllerNo = controllerModel.ControllerNo;
                laneName = controllerModel.FullName ?? "";
            }
            var zslService = ObjectFactory.GetService<ZslService>();
            ZslHead zslHead = new ZslHead();
            zslHead.ParkId = ZslConfig.ParkId;
            zslHead.ParkName = ZslConfig.ParkName;
            zslHead.UploadTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            zslHead.Version = ZslConfig.Version;
            var imgUrl = "";
            int state = 2;
            if (ZslConfig.Accessible == "1" && !string.IsNullOrEmpty(request.HZfile))
            {
                imgUrl = request.HZfile.Replace(Config.Get("fileservice.picture.path"), Config.Get("fileservice.picture.website")).Replace("\\", "/");
                state = 1;
            }
            ZslData zslData = new ZslData();
            zslData.Seqno = request.BizSn.ToString();
            zslData.PlateNumber = request.CarNumber;
            zslData.LaneId = controllerNo;
            zslData.LaneName = laneName;
            // Direction "2" is the only value that differs from the entry upload.
            zslData.Direction = "2";
            zslData.AuthType = request.VoucherType == "21" ? 1 : 2;
            zslData.ImageUrl = imgUrl;
            zslData.PlateType = "02";
            zslData.VehicleColor = "";
            zslData.State = state;
            var result = zslService.UploadParkInOut(zslHead, zslData);
            e.Response = ClientSyncCommunicatorResponse.From(result);
        }
        #endregion
    }
}
