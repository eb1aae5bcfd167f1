/*
 * Defines the request bodies sent to the PYun parking service and builds them from local entry and
 * leave records. The DataMember names set the wire field names. Members marked EmitDefaultValue =
 * false are left out when null, so optional values that From does not set do not appear.
 * PYunParkLeaveRequest inherits all the entry fields. Its From fills the shared ones itself plus
 * the leave time, image and gate. Both From methods read AppID and ParkUuid from PYunConfig and
 * the charge type from Config, and neither sets Sign.
 */
using System;
using System.Security.Cryptography;
using Newtonsoft.Json;
using tordenia.os.Util;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.Serialization;


namespace tordenia.os.Custom.PYun
{
    /// <summary>
    /// 停车宝业务接口请求
    /// </summary>
    [Serializable]
    [DataContract]
    public class PYunResquest
    {
        /// <summary>
        /// 停外请求ID
        /// </summary>
        [DataMember(Name = "app_id")]
        public String AppID { get; set; }

        /// <summary>
        /// 签名
        /// </summary>
        [DataMember(Name = "sign")]
        public String Sign { get; set; }

        /// <summary>
        /// 其他商户
        /// </summary>
        [DataMember(Name = "merchant", EmitDefaultValue = false, IsRequired = false)]
        public String Merchant { get; set; }

        /// <summary>
        /// 车场
        /// </summary>
        [DataMember(Name = "park_uuid")]
        public String ParkUuid { get; set; }

        /// <summary>
        /// 进场类型
        /// </summary>
        [DataMember(Name = "api_type", EmitDefaultValue = false, IsRequired = false)]
        public String ApiType { get; set; }
    }


    /// <summary>
    /// 入场请求
    /// </summary>
    [DataContract]
    public class PYunParkEnterRequest : PYunResquest
    {
        /// <summary>
        /// 停车订单号
        /// </summary>
        [DataMember(Name = "parking_serial")]
        public String ParkingSerial { get; set; }

        /// <summary>
        /// 车牌
        /// </summary>
        [DataMember(Name = "plate", EmitDefaultValue = false, IsRequired = false)]
        public String Plate { get; set; }

        /// <summary>
        /// 车牌颜色
        /// 01：蓝色
        /// 02：黄色
        /// 03：黑色
        /// 04：白色
        /// 05：绿色
        /// </summary>
        [DataMember(Name = "plate_color", EmitDefaultValue = false, IsRequired = false)]
        public String Color { get; set; }

        /// <summary>
        /// 入场时间
        /// </summary>
        [DataMember(Name = "enter_time", EmitDefaultValue = false, IsRequired = false)]
        public String EnterTime { get; set; }

        /// <summary>
        /// 入场图片
        /// </summary>
        [DataMember(Name = "enter_image_file", EmitDefaultValue = false, IsRequired = false)]
        public String EnterImageFile { get; set; }

        /// <summary>
        /// 入场图片MD5
        /// </summary>
        [DataMember(Name = "enter_image_hash", EmitDefaultValue = false, IsRequired = false)]
        public String EnterImageHash { get; set; }

        /// <summary>
        /// 入场闸机ID
        /// </summary>
        [DataMember(Name = "enter_gate", EmitDefaultValue = false, IsRequired = false)]
        public String EnterGate { get; set; }


        /// <summary>
        /// 入场车辆归属
        /// 1：小型车
        /// 2：大型车
        /// </summary>
        [DataMember(Name = "car_type", EmitDefaultValue = false, IsRequired = false)]
        public String CarType { get; set; }

        /// <summary>
        /// 车辆介绍
        /// </summary>
        [DataMember(Name = "car_desc", EmitDefaultValue = false, IsRequired = false)]
        public String CarDesc { get; set; }

        /// <summary>
        /// 收费模式
        /// 0：临时收费
        /// 1：包月 1：月票
        /// </summary>
        [DataMember(Name = "charge_type", EmitDefaultValue = false, IsRequired = false)]
        public String ChargeType { get; set; }

        /// <summary>
        /// 车辆类型（车型）
        /// 1：小客车
        /// 2：大客车
        /// 3：小货车
        /// 4：大货车
        /// 5：摩托车
        /// 9：其他车型
        /// </summary>
        [DataMember(Name = "vehicle_type", EmitDefaultValue = false, IsRequired = false)]
        public String VehicleType { get; set; }

        /// <summary>
        /// 总停车位
        /// </summary>
        [DataMember(Name = "total_parking_space", EmitDefaultValue = false, IsRequired = false)]
        public String TotalParkingSpace { get; set; }

        /// <summary>
        /// 剩余停车位
        /// </summary>
		[DataMember(Name = "remain_parking_space", EmitDefaultValue = false, IsRequired = false)]
        public String RemainParkingSpace { get; set; }


        /// <summary>
        /// Maps an entry record field by field. ParkingSerial is BizSn as text, and EnterTime is
        /// ActTime parsed by DateUtil.FromLongText, passed through GetTimestampMs and written as a
        /// string. VoucherType and CarType go through int.Parse, which throws on empty or
        /// non-numeric text and aborts the whole build.
        /// </summary>
        public static PYunParkEnterRequest From(tordenia.os.Pub.Sync.HstParkEnter.HstParkEnterModel model)
        {
            var request = new PYunParkEnterRequest();
            request.AppID = PYunConfig.AppID;
            request.ParkUuid = PYunConfig.ParkID;
            request.ParkingSerial = model.BizSn.ToString();
            request.Plate = model.CarNumber;
            request.Color = PYunUtil.GetPlateColorCode(model.PlateColor);
            var arriveTime = tordenia.os.Util.DateUtil.FromLongText(model.ActTime);
            request.EnterTime = DateUtil.GetTimestampMs(arriveTime).ToString();
            request.EnterImageFile = model.HZfile;
            // The MD5 is computed only when a path is present. With a null path both the image and
            // hash members stay null and are omitted from the body. An empty path is still sent as
            // an empty image field.
            if (!string.IsNullOrEmpty(model.HZfile))
            {
                request.EnterImageHash = PYunUtil.GetImageMD5Hash(model.HZfile);
            }
            request.EnterGate = model.ControllerName;
            // VoucherType feeds both CarType and CarDesc, so the same parsed value decides the
            // category and its description.
            request.CarType = PYunUtil.GetCarType(int.Parse(model.VoucherType)).ToString();
            request.CarDesc = PYunUtil.GetCarTypeDesc(int.Parse(model.VoucherType));
            // ChargeType comes from configuration, not from the record, so every request built
            // here carries the same value.
            request.ChargeType = Config.Get("park.charge.info");
            request.VehicleType = PYunUtil.GetVehicleType(int.Parse(model.CarType)).ToString();
            // Space counts are copied as strings without checking, and a null count is dropped
            // from the body.
            request.TotalParkingSpace = model.Spot_TotBerthNum;
            request.RemainParkingSpace = model.Spot_TotRemainNum;
            return request;
        }



    }


    /// <summary>
    /// 出场请求
    /// </summary>
    [DataContract]
    public class PYunParkLeaveRequest : PYunParkEnterRequest
    {
        /// <summary>
        /// 离场时间 
        /// </summary>
        [DataMember(Name = "leave_time", EmitDefaultValue = false, IsRequired = false)]
        public String LeaveTime { get; set; }
        /// <summary>
        ///  离场图片
        /// </summary>
        [DataMember(Name = "leave_image_file", EmitDefaultValue = false, IsRequired = false)]
        public String LeaveImageFile { get; set; }


        /// <summary>
        ///  离场图片MD5
        /// </summary>
        [DataMember(Name = "leave_image_hash", EmitDefaultValue = false, IsRequired = false)]
        public String LeaveImageHash { get; set; }

        /// <summary>
        /// 离闸机ID
        /// </summary>
        [DataMember(Name = "leave_gate", EmitDefaultValue = false, IsRequired = false)]
        public String LeaveGate { get; set; }

        /// <summary>
        /// Builds a leave request. The arrival time comes from HZarriveTime through
        /// Convert.ToDateTime, which follows the current culture, throws on unparseable text and
        /// turns a null into DateTime.MinValue. LeaveTime is ActTime parsed as in the entry
        /// builder.
        /// </summary>
        public static PYunParkLeaveRequest From(tordenia.os.Pub.Sync.HstParkLeave.HstParkLeaveModel model)
        {
            var request = new PYunParkLeaveRequest();
            request.AppID = PYunConfig.AppID;
            request.ParkUuid = PYunConfig.ParkID;
            request.ParkingSerial = model.BizSn.ToString();
            request.Plate = model.CarNumber;
            request.Color = PYunUtil.GetPlateColorCode(model.PlateColor);
            var arriveTime = Convert.ToDateTime(model.HZarriveTime);
            request.EnterTime = DateUtil.GetTimestampMs(arriveTime).ToString();
            var leaveTime = tordenia.os.Util.DateUtil.FromLongText(model.ActTime);
            request.LeaveTime = DateUtil.GetTimestampMs(leaveTime).ToString();
            // Only the leave image, hash and gate are set here. The inherited entry image, hash
            // and gate stay null and are left out of the body.
            request.LeaveImageFile = model.HZfile;
            if (!string.IsNullOrEmpty(model.HZfile))
            {
                request.LeaveImageHash = PYunUtil.GetImageMD5Hash(model.HZfile);
            }
            request.LeaveGate = model.ControllerName;
            // These shared fields repeat the entry builder's logic line for line, so a change to
            // either mapping should be made in both.
            request.CarType = PYunUtil.GetCarType(int.Parse(model.VoucherType)).ToString();
            request.CarDesc = PYunUtil.GetCarTypeDesc(int.Parse(model.VoucherType));
            request.ChargeType = Config.Get("park.charge.info");
            request.VehicleType = PYunUtil.GetVehicleType(int.Parse(model.CarType)).ToString();
            request.TotalParkingSpace = model.Spot_TotBerthNum;
            request.RemainParkingSpace = model.Spot_TotRemainNum;
            return request;
        }

    }

}
