/*
 * Builds a checkpoint-lane record from an upload entry that refers to a barrier controller. When
 * Action is 2, the controller fields are read from the JSON stored in the upload's Data. Otherwise
 * the controller is fetched by number through ControllerService. The record then takes the
 * controller number and name, a fixed lane number, and a lane type resolved through the
 * VehicleLaneType system type. It returns null when no controller is found, when a looked-up
 * controller lacks a road name, or when the lane type has no entry.
 */
using System;
using System.Runtime.Serialization;

using Newtonsoft.Json.Linq;

using tordenia.os.Park.Controller;
using tordenia.os.Pub.Upload;
using tordenia.os.Pub.SysType;
using tordenia.os.Util;

namespace tordenia.os.Custom.Bravovex {
    /// <summary>
    /// 卡口车道信息
    /// </summary>
    [DataContract]
    public class BravovexVehicleLaneInfo : ResultData {
        /// <summary>
        /// 卡口代码
        /// </summary>
        [DataMember(Name = "KKBH")]
        public string Code { get; set; }
        /// <summary>
        /// 车道编号
        /// </summary>
        [DataMember]
        public string CDBH { get; set; }
        /// <summary>
        /// 车道名称
        /// </summary>
        [DataMember(Name = "CDSM")]
        public string Name { get; set; }
        /// <summary>
        /// 车道类型
        /// </summary>
        [DataMember(Name = "CDLX")]
        public string Type { get; set; }

        public BravovexVehicleLaneInfo() {
        }

        /// <summary>
        /// 从道闸上传记录转换
        /// </summary>
        public static BravovexVehicleLaneInfo From(UploadModel uploadData) {
            if (uploadData == null) return null;
            BravovexVehicleLaneInfo info = null;
            ControllerModel ctrlInfo = null;
            // For Action 2 the controller is rebuilt from the stored JSON instead of being looked
            // up, and its remark is set to a fixed text.
            if (uploadData.Action == 2) {
                JObject uploadObj = JObject.Parse(uploadData.Data);
                // Without an ID key ctrlInfo stays null and the method returns null. With it,
                // Address, InOutFlag, FullName and ControllerNo must also be present, and ID and
                // InOutFlag must be integer text, or this throws.
                if (uploadObj["ID"] != null) {
                    ctrlInfo = new ControllerModel();
                    ctrlInfo.Address = uploadObj["Address"].ToString();
                    ctrlInfo.InOutFlag = int.Parse(uploadObj["InOutFlag"].ToString());
                    ctrlInfo.FullName = uploadObj["FullName"].ToString();
                    ctrlInfo.DeviceID = int.Parse(uploadObj["ID"].ToString());
                    ctrlInfo.ControllerNo = uploadObj["ControllerNo"].ToString();
                    ctrlInfo.CtrlRemark = "车辆道闸已删除";
                }
            }
            else {
                ControllerService ctrlSvr = ObjectFactory.GetService<ControllerService>();
                // PKV is used as the controller number for the lookup.
                ctrlInfo = ctrlSvr.GetControllerByNo(uploadData.PKV);
                // A controller that is found but has no CtrlRoadName is rejected with a warning,
                // while a controller that is not found falls through to a null result.
                if (ctrlInfo != null && string.IsNullOrEmpty(ctrlInfo.CtrlRoadName)) {
                    Logger.GetRoot().Warn(string.Format("需要把道闸[{0}]的【连接道路名称】配置成卡口地址（标准地址）。", ctrlInfo.FullName));
                    return null;
                }
            }
            if (ctrlInfo != null) {
                info = new BravovexVehicleLaneInfo();
                info.Code = ctrlInfo.ControllerNo;
                // Every controller is given lane number "1".
                info.CDBH = "1";
                info.Name = ctrlInfo.FullName;
                // A lane type of 0 or less skips the lookup and leaves Type null.
                if (ctrlInfo.VehicleLaneType > 0) {
                    SysTypeService sysTypeSvr = ObjectFactory.GetService<SysTypeService>();
                    SysTypeModel sysType = sysTypeSvr.GetModelByID("VehicleLaneType", ctrlInfo.VehicleLaneType.ToString());
                    if (sysType == null) {
                        Logger.GetRoot().Warn(string.Format("道闸[{0}]的车道类型{1}不存在。", ctrlInfo.FullName, ctrlInfo.VehicleLaneType));
                        return null;
                    }
                    info.Type = sysType.ItemValue;
                }
            }
            return info;
        }
    }
}
