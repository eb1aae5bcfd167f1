/*
 * Builds the record that reports a vehicle passing an entry or exit channel, serialized under
 * short field names. The constructor fills area, Hylx and Qymc from ELVOBEXConfig and sets Istg to
 * "1". Each From overload first checks its inputs for null. It then copies the plate, colour,
 * channel name, business type and action time from the pass record, ledger and workstation, and
 * embeds the capture image as Base64. Only the exit overload also requires a shipment name and a
 * freight volume greater than zero.
 */
using tordenia.os.Util;
using tordenia.os.Park.WorkStation;
using tordenia.os.Pub.Sync.HstParkEnter;
using tordenia.os.Pub.Sync.HstParkLeave;
using tordenia.os.Park.Ledger;
using System;
using System.IO;
using System.Runtime.Serialization;

namespace tordenia.os.Custom.ELVOBEX
{
    /// <summary>
    /// The DataMember names are the JSON keys, so renaming a property does not change the wire
    /// format, but editing a Name does.
    /// </summary>
    [DataContract]
    public class ELVOBEXParkInOut
    {
        [DataMember(Name = "cphm")]
        public virtual string Plate { get; set; }
        [DataMember(Name = "cpys")]
        public string PlateColor { get; set; }
        [DataMember(Name = "qu")]
        public virtual string AreaName { get; set; }
        [DataMember(Name = "hylx")]
        public virtual string Hylx { get; set; }
        [DataMember(Name = "qymc")]
        public virtual string Qymc { get; set; }
        [DataMember(Name = "mkmc")]
        public virtual string ChannelName { get; set; }
        [DataMember(Name = "tgzt")]
        public virtual string InOutFlag { get; set; }
        [DataMember(Name = "tgsj")]
        public virtual string InOutTime { get; set; }
        [DataMember(Name = "imgUrl")]
        public virtual string Image { get; set; }
        [DataMember(Name = "yshwmc")]
        public virtual string Yshwmc { get; set; }
        [DataMember(Name = "ysl")]
        public virtual string Ysl { get; set; }
        [DataMember(Name = "istg")]
        public virtual string Istg { get; set; }

        /// <summary>
        /// Area, Hylx and Qymc come from ELVOBEXConfig at construction, so a config change affects
        /// only objects created afterwards.
        /// </summary>
        public ELVOBEXParkInOut()
        {
            Istg = "1";
            AreaName = ELVOBEXConfig.Qu;
            Hylx = ELVOBEXConfig.Hylx;
            Qymc = ELVOBEXConfig.Qymc;
        }

        /// <summary>
        /// Builds the entry record from the enter detail, its workstation and the vehicle ledger;
        /// manualOpen decides the Istg value.
        /// </summary>
        public static ELVOBEXParkInOut From(WorkStationModel workStation, HstParkEnterModel carInDetail, LedgerModel ledger, bool manualOpen)
        {
            // Each missing argument throws a plain Exception with a Chinese message before any
            // object is created.
            if (carInDetail == null)
            {
                throw new Exception("入场明细不能为空。");
            }
            if (workStation == null)
            {
                throw new Exception("入场工作站不能为空。");
            }
            if (ledger == null)
            {
                throw new Exception("车辆进出台账信息不能为空。");
            }
            ELVOBEXParkInOut cphm = new ELVOBEXParkInOut();
            cphm.Plate = carInDetail.CarNumber;
            cphm.PlateColor = ledger.PlateColor.ToString();
            // The cast to WorkStationBase selects that type's FullName as the channel name sent
            // under "mkmc".
            cphm.ChannelName = ((WorkStationBase)workStation).FullName;
            cphm.InOutFlag = carInDetail.BusinessType;
            // ActTime is parsed from long-form text by DateUtil and then reformatted with
            // DateUtil.Format's default layout.
            cphm.InOutTime = DateUtil.Format(DateUtil.FromLongText(carInDetail.ActTime));
            // Throws only when a path is given but no file exists there; an empty path skips both
            // this check and the image, leaving Image null.
            if (!(string.IsNullOrEmpty(carInDetail.HZfile) || System.IO.File.Exists(carInDetail.HZfile)))
            {
                Exception ex = new Exception(string.Format("{0}不存在", carInDetail.HZfile));
                throw ex;
            }
            if (!string.IsNullOrEmpty(carInDetail.HZfile))
            {
                // The whole image is read into memory, and Base64 makes the payload about a third
                // larger than the file.
                cphm.Image = Convert.ToBase64String(System.IO.File.ReadAllBytes(carInDetail.HZfile));   //图片转换为BASE64字符串
            }
            // An entry with no shipment name sends the placeholder "无" instead of an empty string.
            cphm.Yshwmc = string.IsNullOrEmpty(ledger.ShipmentName) == true ? "无" : ledger.ShipmentName;
            cphm.Ysl = ledger.FreightVolume.ToString();
            // Overwrites the constructor default: a manual gate opening sends "2" and an automatic
            // one sends "1".
            cphm.Istg = manualOpen ? "2" : "1";
            return cphm;
        }

        /// <summary>
        /// Exit counterpart of the entry builder; it fills the same fields from the leave detail.
        /// </summary>
        public static ELVOBEXParkInOut From(WorkStationModel workStation, HstParkLeaveModel carOutDetail, LedgerModel ledger, bool manualOpen)
        {
            if (carOutDetail == null)
            {
                throw new Exception("出场明细不能为空。");
            }
            if (workStation == null)
            {
                throw new Exception("出场工作站不能为空。");
            }
            if (ledger == null)
            {
                throw new Exception("车辆进出台账信息不能为空。");
            }
            // Unlike entry, exit rejects a ledger with no shipment name or with a freight volume
            // of 0 or less, before any object is built.
            if (string.IsNullOrEmpty(ledger.ShipmentName))
            {
                throw new Exception("运输货物名称不能为空。");
            }
            if (ledger.FreightVolume <= 0)
            {
                throw new Exception("运输量（吨/原料净重）必须大于0。");
            }
            ELVOBEXParkInOut cphm = new ELVOBEXParkInOut();
            cphm.Plate = carOutDetail.CarNumber;
            cphm.PlateColor = ledger.PlateColor.ToString();
            cphm.ChannelName = ((WorkStationBase)workStation).FullName;
            cphm.InOutFlag = carOutDetail.BusinessType;
            cphm.InOutTime = DateUtil.Format(DateUtil.FromLongText(carOutDetail.ActTime));
            if (!(string.IsNullOrEmpty(carOutDetail.HZfile) || System.IO.File.Exists(carOutDetail.HZfile)))
            {
                Exception ex = new Exception(string.Format("{0}不存在", carOutDetail.HZfile));
                throw ex;
            }
            if (!string.IsNullOrEmpty(carOutDetail.HZfile))
            {
                cphm.Image = Convert.ToBase64String(System.IO.File.ReadAllBytes(carOutDetail.HZfile));   //图片转换为BASE64字符串
            }

            cphm.Yshwmc = string.IsNullOrEmpty(ledger.ShipmentName) == true ? "无" : ledger.ShipmentName;
            cphm.Ysl = ledger.FreightVolume.ToString();
            cphm.Istg = manualOpen ? "2" : "1";
            return cphm;
        }
    }
}
