/*
 * Builds the outbound camera record, whose JSON member names come from the DataMember attributes,
 * from a queued upload entry. From finds the camera in one of two ways: for delete actions it
 * reads the JSON payload, and otherwise it looks the camera up by primary key. It then requires a
 * bound controller, looks that controller up, and assembles the device code, name, address and
 * coordinates. The constructor first fills the coordinates from BravovexConfig, and From replaces
 * them only when the controller carries its own positive values. Any missing piece yields null and
 * a warning log, never a partial record.
 */
using System;
using System.Data.OleDb;
using Newtonsoft.Json.Linq;
using NPOI.HSSF.UserModel;
using NPOI.HSSF.Util;
using NPOI.SS.UserModel;

using tordenia.os.Util;

namespace tordenia.os.Custom.Bravovex
{
    /// <summary>
    /// 视频设备信息
    /// </summary>
    [System.Runtime.Serialization.DataContract]
    public class BravovexVideoInfo : tordenia.os.Util.ResultData
    {
        string code;
        /// <summary>
        /// 视频设备编号
        /// </summary>

        [System.Runtime.Serialization.DataMember(Name = "SBBH")]
        public string Code
        {
            get { return code; }
            set { code = value; }
        }
        string name;
        /// <summary>
        /// 视频设备名称
        /// </summary>

        [System.Runtime.Serialization.DataMember(Name = "SBMC")]
        public string Name
        {
            get { return name; }
            set { name = value; }
        }
        string aZDZ;
        /// <summary>
        /// 安装地址
        /// </summary>

        [System.Runtime.Serialization.DataMember]
        public string AZDZ
        {
            get { return aZDZ; }
            set { aZDZ = value; }
        }
        decimal longitude;
        /// <summary>
        /// 经度
        /// </summary>

        [System.Runtime.Serialization.DataMember(Name = "JD")]
        public decimal Longitude
        {
            get { return longitude; }
            set { longitude = value; }
        }
        decimal latitude;
        /// <summary>
        /// 纬度
        /// </summary>

        [System.Runtime.Serialization.DataMember(Name = "WD")]
        public decimal Latitude
        {
            get { return latitude; }
            set { latitude = value; }
        }
        string captureTriggerType;
        /// <summary>
        /// 抓拍触发类型
        /// </summary>

        [System.Runtime.Serialization.DataMember(Name = "ZPCFLX")]
        public string CaptureTriggerType
        {
            get { return captureTriggerType; }
            set { captureTriggerType = value; }
        }
        string captureDirection;
        /// <summary>
        /// 抓拍方向类型
        /// </summary>

        [System.Runtime.Serialization.DataMember(Name = "ZPFXLX")]
        public string CaptureDirection
        {
            get { return captureDirection; }
            set { captureDirection = value; }
        }
        string controllerNo;
        /// <summary>
        /// 控制器编码
        /// </summary>

        [System.Runtime.Serialization.DataMember(Name = "KKBH")]
        public string ControllerNo
        {
            get { return controllerNo; }
            set { controllerNo = value; }
        }
        string cDBH;
        /// <summary>
        /// 车道编码
        /// </summary>

        [System.Runtime.Serialization.DataMember(Name = "CDBH")]
        public string CDBH
        {
            get { return cDBH; }
            set { cDBH = value; }
        }
        /// <summary>
        /// Only filled when BravovexConfig.SecurityZoneEnabled is set. Because EmitDefaultValue is
        /// false, a null value leaves the ZGAFQ_ID member out of the serialized output.
        /// </summary>
        string zGAFQ_ID;
        /// <summary>
        /// 公安局安防区域ID
        /// </summary>

        [System.Runtime.Serialization.DataMember(Name = "ZGAFQ_ID", IsRequired = false, EmitDefaultValue = false)]
        public string ZGAFQ_ID
        {
            get { return zGAFQ_ID; }
            set { zGAFQ_ID = value; }
        }


        /// <summary>
        /// The default coordinates come from configuration strings, and null or empty strings leave
        /// both decimals at 0. Convert.ToDecimal uses the current culture and throws on text it
        /// cannot parse, so a malformed config value makes every construction fail.
        /// </summary>
        public BravovexVideoInfo()
        {
            if (!string.IsNullOrEmpty(BravovexConfig.Longitude))
            {
                Longitude = Convert.ToDecimal(BravovexConfig.Longitude);
            }

            if (!string.IsNullOrEmpty(BravovexConfig.Latitude))
            {
                Latitude = Convert.ToDecimal(BravovexConfig.Latitude);
            }
        }

        /// <summary>
        /// 实例化
        /// </summary>
        /// <param name="uploadData">摄像机</param>
        /// <returns></returns>
        public static BravovexVideoInfo From(Pub.Upload.UploadModel uploadData)
        {
            // Returns null in four cases: null input, camera not found, camera with no controller
            // bound, or bound controller not found. Callers must handle a null result.
            if (uploadData == null) { return null; }

            BravovexVideoInfo model = null;

            Park.Controller.ControllerService ctrlSrv = ObjectFactory.GetService<Park.Controller.ControllerService>();
            Park.Controller.ControllerModel ctrl = null;
            string workStationVideo = null;

            Park.VideoSet.VideoSetService videoSetService = ObjectFactory.GetService<Park.VideoSet.VideoSetService>();
            Park.VideoSet.VideoSetModel videoSet = null;
            // For DELETE the camera is rebuilt from the JSON snapshot in uploadData.Data instead
            // of being read from the store. All five keys must be present, and VideoNo and AutoID
            // must be integer text, or the read throws. FullName is not in the snapshot, so the
            // name below falls back to the station-and-number form.
            if (uploadData.Action == Pub.Upload.UploadAction.DELETE)
            {
                JObject data = JObject.Parse(uploadData.Data);
                videoSet = new Park.VideoSet.VideoSetModel();
                videoSet.NetCamIp = data["NetCamIp"].ToString();
                videoSet.WorkStationName = data["WorkStationNo"].ToString();
                videoSet.ControllerNo1 = data["ControllerNo1"].ToString();
                videoSet.VideoNo = int.Parse(data["VideoNo"].ToString());
                videoSet.AutoID = int.Parse(data["AutoID"].ToString());
            }
            else
            {
                // PKV must be integer text or int.Parse throws. A missing row gives null, which
                // the check below turns into a warning and a null result.
                videoSet = videoSetService.GetVideoSet(int.Parse(uploadData.PKV));
            }

            if (videoSet == null)
            {
                Logger.GetRoot().Warn(string.Format("摄像机[{0}]不存在", uploadData.PKV));
                return model;
            }

            if (string.IsNullOrEmpty(videoSet.ControllerNo1))
            {
                Logger.GetRoot().Warn(string.Format("控制器[{0}]的摄像机未绑定所属控制机", videoSet.ControllerNo1));
                return model;
            }

            if (!string.IsNullOrEmpty(videoSet.ControllerNo1))
            {
                ctrl = ctrlSrv.GetControllerByNo(videoSet.ControllerNo1);
            }
            // The display name is FullName when it is set. Otherwise it joins the station name and
            // video number with an underscore: station "WS1" with VideoNo 3 gives "WS1_3".
            if (string.IsNullOrEmpty(videoSet.FullName))
            {
                workStationVideo = videoSet.WorkStationName + '_' + videoSet.VideoNo;
            }
            else
            {
                workStationVideo = videoSet.FullName;
            }

            if (ctrl != null)
            {
                model = new BravovexVideoInfo();
                string xzqhbm = BravovexConfig.XZQHBM;
                string hybm = BravovexConfig.HYBM;
                string networkIdentification = BravovexConfig.NetworkIdentification;
                // The device-type segment is chosen by whether the camera is a network camera. The
                // code then concatenates the configured region, industry and network segments with
                // this type and with AutoID left-padded to six digits, so AutoID 42 becomes
                // "000042". PadLeft never truncates, so AutoID 1000000 produces a seven-digit
                // tail.
                string sblx = videoSet.NetCam ? "132" : "131";

                //行政区划编码6+行业编码3+设备类型3+网外区域标识3+自定义6
                model.Code = $"{xzqhbm}{hybm}{sblx}{networkIdentification}{videoSet.AutoID.ToString().PadLeft(6, '0')}";

                model.Name = workStationVideo;
                // The install address falls back to the controller's full name when it is empty.
                model.AZDZ = string.IsNullOrEmpty(ctrl.InstallAddress) ? ctrl.FullName : ctrl.InstallAddress;

                // Controller coordinates replace the configured defaults only when both are
                // positive. A zero or negative value in either keeps both defaults, so latitude
                // and longitude always come from the same source.
                if (ctrl.CtrlLat > 0 && ctrl.CtrlLng > 0)
                {
                    model.Longitude = Convert.ToDecimal(ctrl.CtrlLng);
                    model.Latitude = Convert.ToDecimal(ctrl.CtrlLat);
                }

                //摄像机抓拍触发类型(1.自动抓拍|2.动态抓拍|3.主动抓拍|4.被动抓拍|99.其他)
                model.CaptureTriggerType = videoSet.CaptureTriggerType.ToString();

                //摄像机抓拍方向(1车头摄像机|2.车尾摄像机|3.行人摄像机|4.固定车辆摄像机|99.其他方向)
                model.CaptureDirection = videoSet.CaptureDirection.ToString();

                //镜头绑定控制器
                model.ControllerNo = videoSet.ControllerNo1;

                // The lane number is fixed at "1" for every camera.
                model.CDBH = "1";

                if (BravovexConfig.SecurityZoneEnabled)
                {
                    model.ZGAFQ_ID = BravovexConfig.ZGAFQ_ID;
                }
            }
            else
            {
                // Reached when a controller number is bound but no controller matches it; model
                // stays null.
                Logger.GetRoot().Warn(string.Format("摄像机[{0}]的所属控制机[{1}]不存在", workStationVideo, videoSet.ControllerNo1));
            }

            return model;
        }
    }
}
