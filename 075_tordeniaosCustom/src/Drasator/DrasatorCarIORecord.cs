/*
 * Converts local park entry and exit history records into DrasatorCarIORecord objects for upload.
 * It adds the park name and address from Config and the vehicle picture as Base64 text. Each From
 * overload returns null when the model is null or has no HZfile, so only records with a picture
 * are produced. Entry records fill only the in time, while exit records also fill the out time and
 * parking duration. DataMember names give the JSON keys, which differ from the property names,
 * e.g. PlateNo is sent as cphm.
 */
using System;
using System.Runtime.Serialization;

using tordenia.os.Util;
using tordenia.os.Pub.Sync;
using tordenia.os.Pub.Sync.HstParkEnter;
using tordenia.os.Pub.Sync.HstParkLeave;

namespace tordenia.os.Custom.Drasator
{
    /// <summary>
    /// 出入场记录
    /// </summary>
    [DataContract]
    public class DrasatorCarIORecord : ResultData
    {
        private string tccid;
        private string tccmc;
        private string tccdz;
        private string cphm;
        private string cpys;
        private string rcsj;
        private string ccsj;
        private string tlsj;
        private string crkmc;
        private string qt;
        private string vehicleType;
        private string image;

        /// <summary>
        /// 停车场编号(平台发放)，出场时返回，入场可返回
        /// </summary>
        [DataMember(Name = "tccid", IsRequired = false, EmitDefaultValue = false)]
        public string Tccid
        {
            // Neither From overload sets this, and EmitDefaultValue = false drops a null value
            // from the output.
            get { return tccid; }
            set { tccid = value; }
        }

        /// <summary>
        /// 停车场名称
        /// </summary>
        [DataMember(Name = "tccmc")]
        public string Tccmc
        {
            get { return tccmc; }
            set { tccmc = value; }
        }

        /// <summary>
        /// 停车场地址
        /// </summary>
        [DataMember(Name = "tccdz")]
        public string Tccdz
        {
            get { return tccdz; }
            set { tccdz = value; }
        }

        /// <summary>
        /// 出入场通行证号
        /// </summary>
        [DataMember(Name = "cphm")]
        public string PlateNo
        {
            get { return cphm; }
            set { cphm = value; }
        }

        /// <summary>
        /// 车牌颜色：1 蓝色 2 黑色 3 黄色 4 白色 9 其他
        /// </summary>
        [DataMember(Name = "cpys")]
        public string PlateColor
        {
            get { return cpys; }
            set { cpys = value; }
        }

        /// <summary>
        /// 入场时间
        /// </summary>
        [DataMember(Name = "rcsj")]
        public string InTime
        {
            get { return rcsj; }
            set { rcsj = value; }
        }

        /// <summary>
        /// 出场时间
        /// </summary>
        [DataMember(Name = "ccsj")]
        public string OutTime
        {
            get { return ccsj; }
            set { ccsj = value; }
        }

        /// <summary>
        /// 停留时长
        /// </summary>
        [DataMember(Name = "tlsj")]
        public string ParkTime
        {
            get { return tlsj; }
            set { tlsj = value; }
        }

        /// <summary>
        /// 车辆通道名称
        /// </summary>
        [DataMember(Name = "crkmc")]
        public string Crkmc
        {
            get { return crkmc; }
            set { crkmc = value; }
        }

        /// <summary>
        /// 车辆通道编号，出场时返回，入场可返回
        /// </summary>
        [DataMember(Name = "qt")]
        public string Qt
        {
            get { return qt; }
            set { qt = value; }
        }

        /// <summary>
        /// 车辆类型(平台发放):临保车位 月保车位 车位无车(上传车辆车位关系时传入)
        /// </summary>
        [DataMember(Name = "vehicleType")]
        public string VehicleType
        {
            get { return vehicleType; }
            set { vehicleType = value; }
        }

        /// <summary>
        /// 车辆照片，进出各一张，用于将数据保存至车辆历史记录中，格式：jpg
        /// </summary>
        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public string Image
        {
            // This member has no explicit Name, so the serializer uses the property name Image as
            // the key; a null value is omitted.
            get { return image; }
            set { image = value; }
        }

        public static DrasatorCarIORecord From(HstParkEnterModel model)
        {
            // Returning null rather than a partial record means callers must check the result
            // before sending it.
            if (model == null || string.IsNullOrEmpty(model.HZfile)) return null;

            // VehicleType depends on whether the model has a monthly certificate number: null or
            // empty gives the temporary-space label, and anything else gives the monthly-space
            // label. InTime comes from ActTime through DateUtil.FromLongText and DateUtil.Format,
            // while OutTime and ParkTime stay null.
            DrasatorCarIORecord ret = new DrasatorCarIORecord
            {
                Tccmc = Config.ParkName,
                Tccdz = Config.ParkAddress,
                PlateNo = model.CarNumber,
                PlateColor = model.PlateColor,
                InTime = DateUtil.Format(DateUtil.FromLongText(model.ActTime)),
                Crkmc = model.ControllerName,
                Qt = model.ControllerNo,
                VehicleType = string.IsNullOrEmpty(model.MonthlyCertNumber) ? "临保车位" : "月保车位",
                Image = ImageConvertUtil.ImageToBase64String(model.HZfile)
            };

            return ret;
        }

        public static DrasatorCarIORecord From(HstParkLeaveModel model)
        {
            // Same guard as the entry overload: no model or no HZfile means no record.
            if (model == null || string.IsNullOrEmpty(model.HZfile)) return null;

            // Here InTime comes from HZarriveTime through Convert.ToDateTime, while OutTime uses
            // ActTime with the same FromLongText conversion as the entry overload. A value
            // Convert.ToDateTime cannot read throws instead of returning null. ParkTime is copied
            // unchanged from ParkingTimeLength.
            DrasatorCarIORecord ret = new DrasatorCarIORecord
            {
                Tccmc = Config.ParkName,
                Tccdz = Config.ParkAddress,
                PlateNo = model.CarNumber,
                PlateColor = model.PlateColor,
                InTime = DateUtil.Format(Convert.ToDateTime(model.HZarriveTime)),
                OutTime = DateUtil.Format(DateUtil.FromLongText(model.ActTime)),
                ParkTime = model.ParkingTimeLength,
                Crkmc = model.ControllerName,
                Qt = model.ControllerNo,
                VehicleType = string.IsNullOrEmpty(model.MonthlyCertNumber) ? "临保车位" : "月保车位",
                Image = ImageConvertUtil.ImageToBase64String(model.HZfile)
            };

            return ret;
        }
    }
}
