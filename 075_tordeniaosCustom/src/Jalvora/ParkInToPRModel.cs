/*
 * Builds the vehicle-entry message for upload from a local park entry record. The data contract
 * renames several members on the wire: Color becomes colour, InTime becomes startTime and DataFrom
 * becomes from. JSON keys must therefore be matched against these attributes, not the property
 * names. The constructor stamps the source tag, and the static From fills the other fields from
 * the entry model and Config.
 */
using System;
using System.Linq;
using System.Runtime.Serialization;

using tordenia.os.Util;
using tordenia.os.Pub.Sync;
using tordenia.os.Pub.Sync.HstParkEnter;
using tordenia.os.Pub.Sync.HstParkLeave;

namespace tordenia.os.Custom.Jalvora
{
    /// <summary>
    /// 车辆驶入信息
    /// </summary>
    [DataContract]
    public class ParkInToPRModel
    {
        private string carNum;
        private string color;
        private string inTime;
        private string parkId;
        private string parkName;
        private string carType;
        private string channelId;
        private string channelName;
        private string channelType;
        private string picture;
        private string abnormalType;
        private string orderNo;
        private string dataFrom;

        /// <summary>
        /// 车牌号
        /// </summary>
        [DataMember(Name = "carNum")]
        public string CarNum
        {
            get { return carNum; }
            set { carNum = value; }
        }

        /// <summary>
        /// 车牌颜色代码，00.蓝牌蓝字，01.蓝牌绿字，02.黄牌黑字，03.白牌，04.黑牌白字，05.黑牌红字，06.黄绿牌，07.绿牌绿字，08.绿牌黑字
        /// </summary>
        [DataMember(Name = "colour")]
        public string Color
        {
            get { return color; }
            set { color = value; }
        }

        /// <summary>
        /// 车辆入场时间
        /// </summary>
        [DataMember(Name = "startTime")]
        public string InTime
        {
            get { return inTime; }
            set { inTime = value; }
        }

        /// <summary>
        /// 停车场ID
        /// </summary>
        [DataMember(Name = "parkId")]
        public string ParkId
        {
            get { return parkId; }
            set { parkId = value; }
        }

        /// <summary>
        /// 停车场名称
        /// </summary>
        [DataMember(Name = "parkName")]
        public string ParkName
        {
            get { return parkName; }
            set { parkName = value; }
        }

        /// <summary>
        /// 0.未知，1.普通，2.未知，3月卡车，4储值车
        /// </summary>
        [DataMember(Name = "carType")]
        public string CarType
        {
            // From only ever puts "2" or "3" here.
            get { return carType; }
            set { carType = value; }
        }

        /// <summary>
        /// 通道ID
        /// </summary>
        [DataMember(Name = "channelId")]
        public string ChannelId
        {
            get { return channelId; }
            set { channelId = value; }
        }

        /// <summary>
        /// 通道名称
        /// </summary>
        [DataMember(Name = "channelName")]
        public string ChannelName
        {
            get { return channelName; }
            set { channelName = value; }
        }

        /// <summary>
        /// 00进场道闸
        /// </summary>
        [DataMember(Name = "channelType")]
        public string ChannelType
        {
            // From always sends "00", the entry-gate value.
            get { return channelType; }
            set { channelType = value; }
        }

        /// <summary>
        /// 车辆照片 图片文件经过BASE64编码后生成的字符串，不带前缀，缺点是传输大，成功率低容易超时，优点是便于数据校验。
        /// </summary>
        [DataMember(Name = "picture")]
        public string Picture
        {
            get { return picture; }
            set { picture = value; }
        }

        /// <summary>
        /// 该字段是出入场异常入账类型，0.就是正常入账，1.那就是脱机过车
        /// </summary>
        [DataMember(Name = "abnormalType")]
        public string AbnormalType
        {
            get { return abnormalType; }
            set { abnormalType = value; }
        }

        /// <summary>
        /// 出入场数据唯一标识
        /// </summary>
        [DataMember(Name = "orderNo")]
        public string OrderNo
        {
            get { return orderNo; }
            set { orderNo = value; }
        }

        /// <summary>
        /// 数据来源：标识来源系统
        /// </summary>
        [DataMember(Name = "from")]
        public string DataFrom
        {
            get { return dataFrom; }
            set { dataFrom = value; }
        }

        /// <summary>
        /// Every instance, including those built by From, starts with DataFrom "CA". An object
        /// initializer can still overwrite it, because initializers run after the constructor.
        /// </summary>
        public ParkInToPRModel()
        {
            this.DataFrom = "CA";
        }

        public static ParkInToPRModel From(HstParkEnterModel model)
        {
            // A null model yields null; no other field of the model is checked.
            if (model == null) return null;

            // Several values are fixed rather than taken from the model: Color "0", ChannelType
            // "00", an empty Picture and AbnormalType "0". CarType is "2" when MonthlyCertNumber
            // is null or empty and "3" otherwise. ParkId and ParkName are read from the Config
            // keys system.parkID and system.parkName on each call. InTime is ActTime run through
            // DateUtil.FromLongText and DateUtil.Format, and OrderNo is BizSn converted with
            // Convert.ToString.
            ParkInToPRModel ret = new ParkInToPRModel
            {
                CarNum = model.CarNumber,
                Color = "0",
                InTime = DateUtil.Format(DateUtil.FromLongText(model.ActTime)),
                ParkId = Config.Get("system.parkID"),
                ParkName = Config.Get("system.parkName"),
                CarType = string.IsNullOrEmpty(model.MonthlyCertNumber) ? "2" : "3",
                ChannelId = model.ControllerNo,
                ChannelName = model.ControllerName,
                ChannelType = "00",
                Picture = "",
                AbnormalType = "0",
                OrderNo = Convert.ToString(model.BizSn),
            };

            return ret;
        }
    }
}
