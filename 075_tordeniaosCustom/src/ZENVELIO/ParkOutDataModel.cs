using System;
using System.Web;
using System.Runtime.Serialization;

namespace tordenia.os.Custom.ZENVELIO
{
    /// <summary>
    /// 停车出场数据
    /// </summary>
    [DataContract]
    public class ParkOutDataModel
    {
        /// <summary>
        /// 停车场代码
        /// </summary>
        [DataMember(Name = "parkID")]
        public string ParkID { get; set; }
        /// <summary>
        /// 停车场名称
        /// </summary>
        [DataMember(Name = "parkName")]
        public string ParkName { get; set; }
        /// <summary>
        /// 卡出入ID
        /// </summary>
        [DataMember(Name = "cardInOutID")]
        public string CardInOutID { get; set; }
        /// <summary>
        /// 卡序列号
        /// </summary>
        [DataMember(Name = "cardNo")]
        public string CardNo { get; set; }
        /// <summary>
        /// 停车卡类型ID
        /// <para>详见停车卡类型编码表</para>
        /// </summary>
        [DataMember(Name = "parkCardTypeID")]
        public string ParkCardTypeID { get; set; }
        /// <summary>
        /// 停车卡类型
        /// </summary>
        [DataMember(Name = "ParkCardType")]
        public string ParkCardType { get; set; }
        /// <summary>
        /// 卡材料ID
        /// <para>1、条形卡</para>
        /// <para>2、磁卡 3、IC卡 4、射频卡 5、异型卡 6、二代身份证 7、军官证 8、台胞（湾）证 9、港澳通行证
        /// 10、驾驶执照 11、民航身份证 12、港、澳居民来往内地通行证 13、台湾居民往来大陆通行证 14、武警证 20、本地卡 21、久悬卡 22、手机 23、二维码
        /// </para>
        /// </summary>
        [DataMember(Name = "cardMaterialID")]
        public int CardMaterialID { get; set; }
        /// <summary>
        /// 卡材料
        /// </summary>
        [DataMember(Name = "cardMaterial")]
        public string CardMaterial { get; set; }
        /// <summary>
        /// 车牌号
        /// </summary>
        [DataMember(Name = "licensePlate")]
        public string LicensePlate { get; set; }
        /// <summary>
        /// 入场时间
        /// </summary>
        [DataMember(Name = "inDateTime")]
        public DateTime InDateTime { get; set; }
        /// <summary>
        /// 出场时间
        /// </summary>
        [DataMember(Name = "outDateTime")]
        public DateTime OutDateTime { get; set; }
        /// <summary>
        /// 区域ID
        /// </summary>
        [DataMember(Name = "areaID")]
        public string AreaID { get; set; }
        /// <summary>
        /// 区域名称
        /// </summary>
        [DataMember(Name = "area")]
        public string Area { get; set; }
        /// <summary>
        /// 总车位
        /// </summary>
        [DataMember(Name = "total")]
        public int Total { get; set; }
        /// <summary>
        /// 可用车位
        /// </summary>
        [DataMember(Name = "available")]
        public int Available { get; set; }
        /// <summary>
        /// 车牌
        /// </summary>
        [DataMember(Name = "plateNil")]
        public string PlateNil { get; set; }
        /// <summary>
        /// 停车时长
        /// </summary>
        [DataMember(Name = "parkTime")]
        public string ParkTime { get; set; }
        /// <summary>
        /// 停车金额
        /// </summary>
        [DataMember(Name = "amount")]
        public string Amount { get; set; }
        /// <summary>
        /// 数据发送状态
        /// <para>0、待发送</para>
        /// <para>1、发送成功</para>
        /// <para>2、发送失败</para>
        /// </summary>
        [DataMember(Name = "sendFlag")]
        public int SendFlag { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        [DataMember(Name = "Remark")]
        public string Remark { get; set; }
        /// <summary>
        /// 出口设备编号
        /// </summary>
        [DataMember(Name = "controllerNo")]
        public string ControllerNo { get; set; }
    }
}
