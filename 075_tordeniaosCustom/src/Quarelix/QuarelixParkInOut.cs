/*
 * Holds one vehicle entry or exit event in a data-contract shape ready for upload. It carries the
 * channel id and name, the plate, the plate and scene photos as base64 text, a timestamp and a
 * direction flag. The two From factories copy these values from an entry or exit detail plus the
 * channel controller. Each photo file is read from disk only when its path is set and the file
 * exists. Only properties marked DataMember are serialized, so the backing fields never appear in
 * the output.
 */
using tordenia.os.Park.Car;
using tordenia.os.Park.Controller;
using tordenia.os.Util;
using System;
using System.IO;
using System.Runtime.Serialization;

namespace tordenia.os.Custom.Quarelix
{
    /// <summary>
    /// 停车服务进出场数据。
    /// </summary>
    [DataContract]
    public class QuarelixParkInOut
    {
        /// <summary>
        /// 数据上传成功的状态。
        /// </summary>
        public const string STATUS_SUCCESS = "success";
        /// <summary>
        /// 数据上传失败的状态。
        /// </summary>
        public const string STATUS_FAILED = "fail";
        private int channel;
        private string channelName;
        private string plate;
        private string image;
        private string backgroundImage;
        private long inOutTime;
        private int channelType;

        /// <summary>
        /// 对应2.2.7-进出场通道通过监听/切换状态触发
        /// 
        /// 进出场通道。
        /// </summary>
        [DataMember]
        public int Channel { get => channel; set => channel = value; }
        /// <summary>
        /// 进出场通道的名字。
        /// </summary>
        [DataMember]
        public virtual string ChannelName { get => channelName; set => channelName = value; }
        /// <summary>
        /// 对应2.2.8-车辆进出场。
        /// 
        /// 进出场车辆的车牌。
        /// </summary>
        [DataMember]
        public virtual string Plate { get => plate; set => plate = value; }
        /// <summary>
        /// 进出场车牌图片的base64。
        /// </summary>
        [DataMember]
        public virtual string Image { get => image; set => image = value; }
        /// <summary>
        /// 进出场车辆全景图的base64。
        /// </summary>
        [DataMember]
        public virtual string BackgroundImage { get => backgroundImage; set => backgroundImage = value; }
        /// <summary>
        /// 进出场时间戳，10位数字的格式，精确到秒。
        /// </summary>
        [DataMember]
        public virtual long InOutTime { get => inOutTime; set => inOutTime = value; }
        /// <summary>
        /// 进出场类型
        /// 
        /// 1-入场。
        /// 2-出场。
        /// </summary>
        [DataMember]
        public virtual int ChannelType { get => channelType; set => channelType = value; }

        /// <summary>
        /// 复制一个TslwlParkInOut对象实例的值，用于上传。
        /// </summary>
        /// <param name="carInDetail"></param>
        /// <param name="controller"></param>
        /// <returns></returns>
        public static QuarelixParkInOut From(CarInDetailModel carInDetail, ControllerModel controller)
        {
            // Both arguments are required. A null throws a plain Exception rather than
            // ArgumentNullException, so callers that catch by type must catch Exception.
            if (carInDetail == null)
            {
                throw new Exception("入场明细不能为空。");
            }
            if (controller == null)
            {
                throw new Exception("入场通道不能为空。");
            }
            var ret = new QuarelixParkInOut();
            // Channel data comes from the controller, and vehicle data comes from the entry
            // detail.
            ret.Channel = controller.DeviceID;
            ret.ChannelName = controller.ControllerNo;
            ret.Plate = carInDetail.InLicensePlate;
            // A missing or unset path leaves Image null rather than throwing, so the record can
            // still be built without the picture.
            if (!string.IsNullOrEmpty(carInDetail.InPlatePhoto) && File.Exists(carInDetail.InPlatePhoto))
            {
                // The whole file is loaded and encoded at once, and base64 grows the size by about
                // a third: a 300,000-byte photo becomes a 400,000-character string.
                ret.Image = Convert.ToBase64String(File.ReadAllBytes(carInDetail.InPlatePhoto));
            }
            if (!string.IsNullOrEmpty(carInDetail.InPhoto) && File.Exists(carInDetail.InPhoto))
            {
                ret.BackgroundImage = Convert.ToBase64String(File.ReadAllBytes(carInDetail.InPhoto));
            }
            ret.InOutTime = DateUtil.GetTimestamp(carInDetail.InDate);
            // 1 marks an entry here; the exit factory sets 2.
            ret.ChannelType = 1;
            return ret;
        }

        /// <summary>
        /// 复制一个TslwlParkInOut对象实例的值，用于上传。
        /// </summary>
        /// <param name="carOutDetail"></param>
        /// <param name="controller"></param>
        /// <returns></returns>
        public static QuarelixParkInOut From(CarOutDetailModel carOutDetail, ControllerModel controller)
        {
            // Same checks and mapping as the entry factory, but read from the Out fields of the
            // exit detail.
            if (carOutDetail == null)
            {
                throw new Exception("出场明细不能为空。");
            }
            if (controller == null)
            {
                throw new Exception("出场通道不能为空。");
            }
            var ret = new QuarelixParkInOut();
            ret.Channel = controller.DeviceID;
            ret.ChannelName = controller.ControllerNo;
            ret.Plate = carOutDetail.OutLicensePlate;
            if (!string.IsNullOrEmpty(carOutDetail.OutPlatePhoto) && File.Exists(carOutDetail.OutPlatePhoto))
            {
                ret.Image = Convert.ToBase64String(File.ReadAllBytes(carOutDetail.OutPlatePhoto));
            }
            if (!string.IsNullOrEmpty(carOutDetail.OutPhoto) && File.Exists(carOutDetail.OutPhoto))
            {
                // The exit scene photo follows the same rule: it is set only when the path is
                // non-empty and the file exists.
                ret.BackgroundImage = Convert.ToBase64String(File.ReadAllBytes(carOutDetail.OutPhoto));
            }
            // The exit date, not the entry date, supplies the timestamp.
            ret.InOutTime = DateUtil.GetTimestamp(carOutDetail.OutDate);
            ret.ChannelType = 2;
            return ret;
        }
    }
}
