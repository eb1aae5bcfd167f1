/*
 * Turns a park entry or leave history record into a vehicle pass record. Each value sits under the
 * short upper-case JSON key its DataMember names. The two From overloads run the same steps and
 * differ only in FXLX and the warning text. Each returns null when the model is null, when it has
 * no HZfile image, or when VideoSetService finds no camera for the controller number, so callers
 * must handle null. The device code is built from BravovexConfig values plus camera details. The
 * plate picture is the HZfile image encoded as base64.
 */
using tordenia.os.Park.Deal;
using tordenia.os.Park.VideoSet;
using tordenia.os.Pub.Sync.HstParkEnter;
using tordenia.os.Pub.Sync.HstParkLeave;
using tordenia.os.Util;
using System;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;

namespace tordenia.os.Custom.Bravovex {
    /// <summary>
    /// 粤政易车辆进出场数据
    /// </summary>
    [DataContract]
    public class BravovexCarInOutData : ResultData {
        private string motorVehicleID;
        private string videoCode;
        private string parkName;
        private string kkmc;
        private string cdbh;
        private string fxlx;
        private string appearTime;
        private string plateNo;
        private string plateColor;
        private string plateClass;
        private string platePicture;

        /// <summary>
        /// KKMC, CDBH and FXLX have no Name, so their JSON keys are the property names themselves.
        /// </summary>
        [DataMember(Name = "GCBH")]
        public string MotorVehicleID {
            get { return motorVehicleID; }
            set { motorVehicleID = value; }
        }

        [DataMember(Name = "SBBH")]
        public string VideoCode {
            get { return videoCode; }
            set { videoCode = value; }
        }

        [DataMember(Name = "DLTCCMC")]
        public string ParkName {
            get { return parkName; }
            set { parkName = value; }
        }

        [DataMember]
        public string KKMC {
            get { return kkmc; }
            set { kkmc = value; }
        }

        [DataMember]
        public string CDBH {
            get { return cdbh; }
            set { cdbh = value; }
        }

        [DataMember]
        public string FXLX {
            get { return fxlx; }
            set { fxlx = value; }
        }

        [DataMember(Name = "JGSJ")]
        public string AppearTime {
            get { return appearTime; }
            set { appearTime = value; }
        }

        [DataMember(Name = "CPHM")]
        public string PlateNo {
            get { return plateNo; }
            set { plateNo = value; }
        }

        [DataMember(Name = "HPYS")]
        public string PlateColor {
            get { return plateColor; }
            set { plateColor = value; }
        }

        [DataMember(Name = "HPZL")]
        public string PlateClass {
            get { return plateClass; }
            set { plateClass = value; }
        }

        [DataMember(Name = "CPTP_DATA")]
        public string PlatePicture {
            get { return platePicture; }
            set { platePicture = value; }
        }

        public static BravovexCarInOutData From(HstParkEnterModel model) {
            // A record without an image file is dropped, because HZfile is the only source for
            // PlatePicture.
            if (model == null || string.IsNullOrEmpty(model.HZfile)) {
                return null;
            }

            BravovexCarInOutData carInData = new BravovexCarInOutData();
            carInData.MotorVehicleID = model.BizSn.ToString();

            // The camera is looked up by the record's controller number on every call. Its NetCam
            // flag and AutoID feed the device code.
            VideoSetService vss = ObjectFactory.GetService<VideoSetService>();
            VideoSetModel vsm = vss.GetVideoSet(model.ControllerNo);
            if (vsm == null) {
                Logger.GetRoot().Warn(string.Format("入场记录[{0}]的摄像机未找到", model.BizSn));
                return null;
            }

            string xzqhbm = BravovexConfig.XZQHBM;
            string parkCode = BravovexConfig.HYBM;
            string networkIdentification = BravovexConfig.NetworkIdentification;
            // A network camera gets "132"; any other camera gets "131".
            string videoType = vsm.NetCam ? "132" : "131";
            // The five parts are joined with no separators, so each part's position depends on the
            // lengths of the config values. AutoID 7 pads to "000007". PadLeft never truncates, so
            // an AutoID longer than six digits widens the code.
            carInData.VideoCode = string.Format("{0}{1}{2}{3}{4}"
               , xzqhbm, parkCode, videoType, networkIdentification, vsm.AutoID.ToString().PadLeft(6, '0'));
            carInData.ParkName = Config.ParkName;
            carInData.KKMC = model.ControllerName;
            carInData.CDBH = "1";  // 1入口；2出口
            carInData.FXLX = "1";  // 1进场；2出场
            // The action time is parsed and then re-formatted through DateUtil, so the text sent
            // always comes from DateUtil.ToLongText.
            DateTime actTime = DateUtil.FromLongText(model.ActTime);
            carInData.AppearTime = DateUtil.ToLongText(actTime);
            carInData.PlateNo = model.CarNumber;
            carInData.PlateColor = BravovexUtil.GetPlateColorCode(model.PlateColor);
            // The plate class is fixed at "2" for every record.
            carInData.PlateClass = "2";
            carInData.PlatePicture = ImageConvertUtil.ImageToBase64String(model.HZfile);

            return carInData;
        }

        /// <summary>
        /// Leave counterpart of the entry overload. Only FXLX and the log message differ.
        /// </summary>
        public static BravovexCarInOutData From(HstParkLeaveModel model) {
            if (model == null || string.IsNullOrEmpty(model.HZfile)) {
                return null;
            }

            BravovexCarInOutData carInData = new BravovexCarInOutData();
            carInData.MotorVehicleID = model.BizSn.ToString();

            VideoSetService vss = ObjectFactory.GetService<VideoSetService>();
            VideoSetModel vsm = vss.GetVideoSet(model.ControllerNo);
            if (vsm == null) {
                Logger.GetRoot().Warn(string.Format("出场记录[{0}]的摄像机未找到", model.BizSn));
                return null;
            }

            string xzqhbm = BravovexConfig.XZQHBM;
            string parkCode = BravovexConfig.HYBM;
            string networkIdentification = BravovexConfig.NetworkIdentification;
            string videoType = vsm.NetCam ? "132" : "131";
            carInData.VideoCode = string.Format("{0}{1}{2}{3}{4}"
               , xzqhbm, parkCode, videoType, networkIdentification, vsm.AutoID.ToString().PadLeft(6, '0'));
            carInData.ParkName = Config.ParkName;
            carInData.KKMC = model.ControllerName;
            carInData.CDBH = "1";  // 1入口；2出口
            carInData.FXLX = "2";  // 1进场；2出场
            DateTime actTime = DateUtil.FromLongText(model.ActTime);
            carInData.AppearTime = DateUtil.ToLongText(actTime);
            carInData.PlateNo = model.CarNumber;
            carInData.PlateColor = BravovexUtil.GetPlateColorCode(model.PlateColor);
            carInData.PlateClass = "2";
            carInData.PlatePicture = ImageConvertUtil.ImageToBase64String(model.HZfile);

            return carInData;
        }
    }
}
