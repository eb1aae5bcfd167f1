using System;
using System.Runtime.Serialization;

namespace tordenia.os.Custom.ZENVELIO
{
    /// <summary>
    /// Entry record whose wire names are set explicitly; renaming a C# property leaves the JSON or
    /// XML key unchanged, and editing a Name breaks the counterpart.
    /// </summary>
    [DataContract]
    public class ParkInDataModel
    {
        /// <summary>
        /// 接入车场唯一编号(example:3305050103001100000100000001) Y
        /// </summary>
        [DataMember(Name = "parkID")]
        public string ParkID { get; set; }
        /// <summary>
        /// 接入车场名称 Y
        /// </summary>
        [DataMember(Name = "parkName")]
        public string ParkName { get; set; }

        /// <summary>
        /// 停车编号 Y
        /// </summary>
        [DataMember(Name = "cardInID")]
        public string CardInID { get; set; }
        /// <summary>
        /// 识别号 Y
        /// </summary>
        [DataMember(Name = "cardNo")]
        public string CardNo { get; set; }

        /// <summary>
        /// 收费类型（1-临时卡,2-固定卡,3-免费卡）Y
        /// </summary>
        [DataMember(Name = "parkCardTypeID")]
        public string ParkCardTypeID { get; set; }
        /// <summary>
        /// 卡类型 (example:1-临时卡,2-固定卡,3-免费卡) Y
        /// </summary>
        [DataMember(Name = "ParkCardType")]
        public string ParkCardType { get; set; }

        /// <summary>
        /// 卡材质（1-IC卡,2-M1卡,3-二维码,4-蓝牙,5-虚拟车牌,6-ID证件,7-车牌识别）Y
        /// </summary>
        [DataMember(Name = "cardMaterialID")]
        public int CardMaterialID { get; set; }
        /// <summary>
        /// 卡材质(example:1-IC,2-M1,3-QRCode 4-BlueTooth 5-Plate 6-ID 7-PND)Y
        /// </summary>
        [DataMember(Name = "cardMaterial")]
        public string CardMaterial { get; set; }

        /// <summary>
        /// 车牌号（命名和格式举例：浙880801-蓝)Y
        /// </summary>
        [DataMember(Name = "licensePlate")]
        public string LicensePlate { get; set; }

        /// <summary>
        /// 入场时间（格式：yyyy-MM-dd HH:mm:ss）Y
        /// </summary>
        [DataMember(Name = "inDateTime")]
        public DateTime InDateTime { get; set; }

        /// <summary>
        /// 区域编号 N
        /// </summary>
        [DataMember(Name = "areaID")]
        public string AreaID { get; set; }
        /// <summary>
        /// 区域 N
        /// </summary>
        [DataMember(Name = "area")]
        public string Area { get; set; }

        /// <summary>
        /// 车位总数量 N
        /// </summary>
        [DataMember(Name = "total")]
        public int Total { get; set; }
        /// <summary>
        /// 剩余可停车位数量 N
        /// </summary>
        [DataMember(Name = "available")]
        public int Available { get; set; }

        /// <summary>
        /// 泊位编号 N
        /// </summary>
        [DataMember(Name = "parkTime")]
        public string ParkTime { get; set; }
        /// <summary>
        /// 泊位 N
        /// </summary>
        [DataMember(Name = "plateNil")]
        public string PlateNil { get; set; }

        /// <summary>
        /// 已停时长（单位：分钟）代表入场时长 Y
        /// </summary>
        [DataMember(Name = "amount")]
        public string Amount { get; set; }

        /// <summary>
        /// 发送标志(0 未发送 1 已发送 2 已入账）Y
        /// </summary>
        [DataMember(Name = "sendFlag")]
        public int SendFlag { get; set; }
        /// <summary>
        /// 备注 N
        /// </summary>
        [DataMember(Name = "remark")]
        public string Remark { get; set; }

        /// <summary>
        /// 设备编号/入口道闸编号 N
        /// </summary>
        [DataMember(Name = "controllerNo")]
        public string ControllerNo { get; set; }
    }
}
