using tordenia.os.Util;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace tordenia.os.Custom.Baidu
{
    [DataContract]
    public class BaiduParkLotStatusList
    {
        public BaiduParkLotStatusList() { }

        public BaiduParkLotStatusList(string carPlotId, string floor, int status, DateTime equipTime,
            int carPlotType, string equipId, string plate, string carPlotPic)
        {
            // This convenience constructor always builds a list of exactly one status; ParkID is
            // left unset.
            var val = new BaiduParkLotStatus(carPlotId, floor, status, equipTime, carPlotType, equipId, plate, carPlotPic);
            InfoList = new List<BaiduParkLotStatus>();
            InfoList.Add(val);
        }

        /// <summary>
        /// 车场ID
        /// </summary>
        [DataMember(Name = "park_id")]
        public string ParkID { get; set; }

        /// <summary>
        /// 车位状态列表
        /// </summary>
        [DataMember(Name = "infoList")]
        public List<BaiduParkLotStatus> InfoList { get; set; }
    }

    [DataContract]
    public class BaiduParkLotStatus
    {
        public BaiduParkLotStatus()
        {
            // -1 marks a status that has not been set, since 0 may be a real state.
            this.Status = -1;
            // An empty array, not null, so the pictures key serializes as [].
            this.CarPlotPics = new string[] { };
        }

        public BaiduParkLotStatus(string carPlotId, string floor, int status, DateTime equipTime,
            int carPlotType, string equipId, string plate, string carPlotPic)
        {
            this.CarPlotID = carPlotId;
            this.Floor = floor;
            this.Status = status;
            // Equipment time is sent as a timestamp string produced by DateUtil.GetTimestamp.
            this.EquipTime = DateUtil.GetTimestamp(equipTime).ToString();
            this.CarPlotType = carPlotType;
            this.EquipID = equipId;
            this.Plate = plate;
            // A null or empty picture URL gives an empty array; any other value gives a
            // one-element array.
            if (string.IsNullOrEmpty(carPlotPic)) this.CarPlotPics = new string[] { };
            else
            {
                this.CarPlotPics = new string[1];
                this.CarPlotPics[0] = carPlotPic;
            }
        }

        /// <summary>
        /// 车位ID
        /// </summary>
        [DataMember(Name = "carplot_id")]
        public string CarPlotID { get; set; }

        /// <summary>
        /// 所在楼层
        /// </summary>
        [DataMember(Name = "floor")]
        public string Floor { get; set; }

        /// <summary>
        /// 车位状态
        /// </summary>
        [DataMember(Name = "status")]
        public int Status { get; set; }

        /// <summary>
        /// 设备检测到车位状态变更的时间时间戳
        /// </summary>
        [DataMember(Name = "equip_time")]
        public string EquipTime { get; set; }

        /// <summary>
        /// 0 地磁 1 摄像头 2 道闸 3 其他
        /// </summary>
        [DataMember(Name = "carplot_type")]
        public int CarPlotType { get; set; }

        /// <summary>
        /// 检测设备的唯一标识
        /// </summary>
        [DataMember(Name = "equip_id")]
        public string EquipID { get; set; }

        /// <summary>
        /// 车牌信息,调用道闸接口，如控制车位时关闭
        /// </summary>
        [DataMember(Name = "plate")]
        public string Plate { get; set; }

        /// <summary>
        /// 车牌颜色 （目前高位摄像头支持，根据实际情况判断）\n​  0 蓝色 \n​  1 黄色\n​2 白色\n​3 渐变绿色\n​4 黄绿双拼色\n​5 蓝白渐变色（渐变蓝色用蓝色表示，渐变绿色表示渐变绿色 5在能区分请填5）
        /// </summary>
        [DataMember(Name = "color")]
        public int Color { get; set; }

        /// <summary>
        ///  车位照片url(目前高位摄像头支持，根据实际情况判断)
        /// </summary>
        [DataMember(Name = "carplot_pics")]
        public string[] CarPlotPics { get; set; }
    }
}
