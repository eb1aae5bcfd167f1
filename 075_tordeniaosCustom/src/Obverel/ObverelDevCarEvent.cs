/*
 * Builds a data-contract vehicle capture event from a park entry or park exit record. Both From
 * overloads fill the same fields in the same way and differ only in Direction, which is 1 for
 * entry and 2 for exit. The constructor pre-fills CommunityCode from ObverelConfig, and it is
 * serialized as Community_Code. A null record, or one with no HZfile image path, yields null, so
 * callers must check the result before sending it.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using tordenia.os.Pub.Sync.HstParkEnter;
using tordenia.os.Pub.Sync.HstParkLeave;
using tordenia.os.Util;

namespace tordenia.os.Custom.Obverel
{
    [DataContract]
    public class ObverelDevCarEvent : ResultData
    {
        [DataMember]
        public string MotorVehicleID { get; set; }

        [DataMember]
        public string InfoKind { get; set; }

        [DataMember]
        public string SourceID { get; set; }

        [DataMember]
        public ObverelImageEventInfo StorageUrl1 { get; set; }

        /// <summary>
        /// StorageUrl2 is left out of the serialized output while it is null, because
        /// EmitDefaultValue is false; neither From overload sets it.
        /// </summary>
        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public ObverelImageEventInfo StorageUrl2 { get; set; }

        [DataMember]
        public string AppearTime { get; set; }

        [DataMember]
        public bool HasPlate { get; set; }

        [DataMember]
        public string PlateClass { get; set; }

        [DataMember]
        public string PlateNo { get; set; }

        [DataMember]
        public List<ObverelImageEventInfo> SubImageList { get; set; }

        [DataMember]
        public int IsMotorVehicleReg { get; set; }

        [DataMember]
        public int Direction { get; set; }

        [DataMember]
        public string CapCameraID { get; set; }

        [DataMember(Name = "Community_Code")]
        public string CommunityCode { get; set; }

        [DataMember]
        public string DataSourceID { get; set; }
        
        [DataMember]
        public string PlateColor { get; set; }

        public ObverelDevCarEvent()
        {
            // The config value is read when the event is constructed, so each event carries the
            // community code current at that moment.
            CommunityCode = ObverelConfig.CommunityCode;
        }

        public static ObverelDevCarEvent From(HstParkEnterModel model)
        {
            // Without an HZfile path there is no image for StorageUrl1, so no event is built.
            if (model == null || string.IsNullOrEmpty(model.HZfile))
            {
                return null;
            }
            else
            {
                ObverelDevCarEvent ev = new ObverelDevCarEvent();
                ev.MotorVehicleID = model.BizSn.ToString();
                ev.InfoKind = "1";
                // SourceID repeats BizSn as text, the same value as MotorVehicleID, and it is also
                // passed into the image info below.
                ev.SourceID = model.BizSn.ToString();
                // ActTime is parsed once, and the same DateTime feeds both the image info and
                // AppearTime, which is re-formatted through DateUtil.ToLongText.
                DateTime dt = DateUtil.FromLongText(model.ActTime);
                ev.StorageUrl1 = new ObverelImageEventInfo(1, model.HZfile, null, "jpg", dt, ev.SourceID);
                ev.AppearTime = DateUtil.ToLongText(dt);
                ev.HasPlate = true;
                ev.PlateClass = "02";
                ev.PlateNo = model.CarNumber;
                // An empty list rather than null is assigned, so SubImageList serializes as an
                // empty array.
                ev.SubImageList = new List<ObverelImageEventInfo>();
                ev.IsMotorVehicleReg = 0;
                ev.Direction = 1;
                ev.CapCameraID = model.ControllerNo;
                ev.DataSourceID = model.AutoId.ToString();
                ev.PlateColor = ObverelUtil.GetPlateColorCode(model.PlateColor);
                return ev;
            }
        }

        public static ObverelDevCarEvent From(HstParkLeaveModel model)
        {
            if (model == null || string.IsNullOrEmpty(model.HZfile))
            {
                return null;
            }
            else
            {
                ObverelDevCarEvent ev = new ObverelDevCarEvent();
                ev.MotorVehicleID = model.BizSn.ToString();
                ev.InfoKind = "1";
                ev.SourceID = model.BizSn.ToString();
                DateTime dt = DateUtil.FromLongText(model.ActTime);
                ev.StorageUrl1 = new ObverelImageEventInfo(1, model.HZfile, null, "jpg", dt, ev.SourceID);
                ev.AppearTime = DateUtil.ToLongText(dt);
                ev.HasPlate = true;
                ev.PlateClass = "02";
                ev.PlateNo = model.CarNumber;
                ev.SubImageList = new List<ObverelImageEventInfo>();
                ev.IsMotorVehicleReg = 0;
                // Direction 2 is the only value that differs from the entry overload.
                ev.Direction = 2;
                ev.CapCameraID = model.ControllerNo;
                ev.DataSourceID = model.AutoId.ToString();
                ev.PlateColor = ObverelUtil.GetPlateColorCode(model.PlateColor);
                return ev;
            }
        }
    }

   
}
