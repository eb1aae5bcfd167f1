/*
 * Uploads face snapshots, selected door records and face-device status to a third-party platform
 * through BellenoService. ValidateConfig reads the area ID from system settings, then fetches the
 * platform parameters and an access token into the static fields BellenoUtil.ThirdPlatform and
 * TokenUtil.ThirdToken. The three upload handlers read those static fields on every call, so they
 * depend on validation having filled them. InitHandler attaches the handlers to the
 * ClientSyncCommunicator base class, which hands each record in e.Request and reads the outcome
 * from e.Response.
 */
using System;
using tordenia.os.CATone;
using tordenia.os.CATone.Token;
using tordenia.os.Util;
using tordenia.os.Custom.Belleno;
using tordenia.os.Communicator.Communicate;
using tordenia.os.Acss.Card;
using Newtonsoft.Json.Linq;
using tordenia.os.Pub.VideoCtrl;

namespace tordenia.WSConsole {
    /// <summary>
    /// 第三方平台服务器上传客户端
    /// </summary>
    public class ClientCommunicatorBelleno : ClientSyncCommunicator {
        public ClientCommunicatorBelleno(string ip, int port)
            : base(ip, port) {
        }
        /// <summary>
        /// 验证配置
        /// </summary>
        protected override bool ValidateConfig() {
            // The method never returns false: every failed check throws, so callers see either
            // true or an exception with a message describing what to set up.
            int iAreaID = 0;
            string strAreaID = null;
            try {
                var sysInfo = ObjectFactory.GetService<tordenia.os.Pub.SysInfoSet.SysInfoSetService>();
                strAreaID = sysInfo.GetItemValue("System", "CATAreaId");
            } catch (Exception err) {
                // The original exception is only logged; the rethrown one carries a generic
                // message, so the cause must be read from the log.
                Logger.GetRoot().Error("获取车安通场区ID时出现错误：", err);
                throw new Exception("无法获取车安通场区ID");
            }
            if (string.IsNullOrEmpty(strAreaID)) {
                throw new Exception("请到基础数据服务设置好车安通场区ID");
            }
            // The setting must be a plain integer, so a value such as "12a" is rejected here.
            if (!int.TryParse(strAreaID, out iAreaID)) {
                throw new Exception("车安通场区ID无效，请到基础数据服务重新设置");
            }

            //从车安通服务器获取第三方平台对接参数
            ResResult ret = null;
            try {
                ParkService parkService = ObjectFactory.GetCatWebService<ParkService>("BasicHttpBinding_CAToneParkService");
                ret = parkService.GetThirdPlatform(iAreaID);
            } catch (Exception err) {
                Logger.GetRoot().Error("从车安通获取第三方平台数据对接配置时出现错误：", err);
                throw new Exception("无法从车安通获取第三方平台数据对接配置：" + err.Message);
            }
            // A Data2 that is not a ThirdPlatformModel becomes null through the cast and is caught
            // by the check below. A null ret, or ErrCode 0 with no Data2, changes nothing here, so
            // a value left in the static field by an earlier call lets validation pass.
            if (ret != null && ret.Data2 != null) {
                BellenoUtil.ThirdPlatform = ret.Data2 as tordenia.os.Pub.ThirdPlatform.ThirdPlatformModel;
            } else if (ret != null && ret.ErrCode != 0) {
                throw new Exception("无法从车安通获取第三方平台数据对接配置：" + ret.ErrMsg);
            }
            if (BellenoUtil.ThirdPlatform == null) {
                throw new Exception("车安通未设置第三方平台数据对接配置");
            }

            //从车安通获取授权令牌
            BellenoUtil.GetToken(iAreaID);
            if (TokenUtil.ThirdToken == null) {
                throw new Exception("无法从车安通获取第三方token。");
            }

            return true;
        }

        /// <summary>
        /// 初始化
        /// </summary>
        protected override void InitHandler() {
            // Intervals come from BellenoConfig; the handlers are added with +=, so running this
            // more than once would register each upload twice.
            FromOriginalDoorSet = false;
            CheckHZuIdOnUploadParkingLeave = false;
            UploadFaceRecordInterval = BellenoConfig.FaceRecordUploadInterval;
            UploadAcssIORecordInterval = BellenoConfig.AlarmInfoUploadInterval;
            UploadFaceDeviceStatusInterval = BellenoConfig.DeviceStatusUploadInterval;
            UploadFaceRecordHandler += UploadFaceRecord;
            UploadAcssIORecordHandler += UploadAcssIoRecord;
            UploadFaceDeviceStatusHandler += UploadFaceDeviceStatus;
        }

        /// <summary>
        /// 上传人脸抓拍记录
        /// </summary>
        protected void UploadFaceRecord(object sender, ClientSyncCommunicatorEventArgs e) {
            // The as cast gives null for any other request type, and reading IsGuest then throws
            // NullReferenceException.
            var model = e.Request as VIORecordModel;
            // Skipped records are answered with code 300 and a message naming the record's AutoID
            // instead of being sent.
            if (model.IsGuest) {
                e.Response = new ClientSyncCommunicatorResponse(300, string.Format("访客的人脸抓拍数据[{0}]，不上传", model.AutoID));
                return;
            }
            if (string.IsNullOrEmpty(model.UserNo)) {
                e.Response = new ClientSyncCommunicatorResponse(300, string.Format("人脸抓拍数据[{0}]的用户编号为空，不上传", model.AutoID));
                return;
            }

            var request = BellenoFaceRecord.From(model, BellenoUtil.ThirdPlatform.ProductCode, BellenoUtil.ThirdPlatform.AreaID);
            var service = ObjectFactory.GetService<BellenoService>();
            // AreaID, AppID, the current token and Option1 are passed with every upload call.
            var ret = service.UploadFaceRecord(BellenoUtil.ThirdPlatform.AreaID, BellenoUtil.ThirdPlatform.AppID, TokenUtil.ThirdToken.Token, BellenoUtil.ThirdPlatform.Option1, request);
            e.Response = ClientSyncCommunicatorResponse.From(ret);
        }

        /// <summary>
        /// 上传出入门记录
        /// </summary>
        protected void UploadAcssIoRecord(object sender, ClientSyncCommunicatorEventArgs e) {
            var model = e.Request as IORecordModel;
            // Only OpenModeID 7 or 263 (7 + 256) is uploaded; every other record gets code 300 and
            // a warning in the log.
            if (model.OpenModeID != 7 && model.OpenModeID != (7 + 256)) {
                e.Response = new ClientSyncCommunicatorResponse(300, string.Format("{0}门禁设备不存在报警信息，门禁事件不上传", model.ControllerNo));
                Logger.GetRoot().Warn(e.Response.Msg);
                return;
            }

            var request = BellenoAlarmInfo.From(model, BellenoUtil.ThirdPlatform.ProductCode);
            var service = ObjectFactory.GetService<BellenoService>();
            var ret = service.UploadAlarm(BellenoUtil.ThirdPlatform.AreaID, BellenoUtil.ThirdPlatform.AppID, TokenUtil.ThirdToken.Token, BellenoUtil.ThirdPlatform.Option1, request);
            e.Response = ClientSyncCommunicatorResponse.From(ret);
        }

        /// <summary>
        /// 上传面部设备状态
        /// </summary>
        protected void UploadFaceDeviceStatus(object sender, ClientSyncCommunicatorEventArgs e) {
            var model = e.Request as VideoCtrlModel;
            // The SDK is resolved from the device vendor before the bind check, so it is looked up
            // even for devices that are then skipped.
            var sdk = tordenia.os.Pub.SDK.SDKFactory.GetFaceService(model.Vendor);
            if (!model.IsBind || string.IsNullOrWhiteSpace(model.ControllerNo)) {
                e.Response = new ClientSyncCommunicatorResponse(300, string.Format("{0}人脸设备未绑定或者无控制器编号，设备状态不上传", model.FullName));
                Logger.GetRoot().Warn(e.Response.Msg);
                return;
            }

            var request = new BellenoDeviceStatus(BellenoUtil.ThirdPlatform.ProductCode);
            // The device is probed live at upload time. Status is "1" when the probe's code is "0"
            // and "0" for any other code; a reply with no "code" property makes the indexer return
            // null and ToString throw.
            JObject jobj = sdk.TestConn(model.Address, model.PortNo, model.Password);
            request.DeviceStatus = (jobj["code"]).ToString() == "0" ? "1" : "0";
            // For AreaID 15 and ControllerNo "C01" the code becomes "15_C01".
            request.DeviceCode = string.Format("{0}_{1}", BellenoUtil.ThirdPlatform.AreaID, model.ControllerNo);
            // The version comes from local configuration, not from the probed device.
            request.DeviceVersion = Config.Get("Belleno.DeviceVersion");
            var service = ObjectFactory.GetService<BellenoService>();
            var ret = service.UploadDeviceStatus(BellenoUtil.ThirdPlatform.AreaID, BellenoUtil.ThirdPlatform.AppID, TokenUtil.ThirdToken.Token, BellenoUtil.ThirdPlatform.Option1, request);
            e.Response = ClientSyncCommunicatorResponse.From(ret);
        }
    }
}
