/*
 * Carries one vehicle entry or exit recognition event, with the device, plate, time and photo held
 * as fields. Every field is a string, so numeric codes such as the controller number, direction
 * and plate colour, and the timestamp, are held as text in the formats their comments give.
 */
using tordenia.os.Acss;
using tordenia.os.Util;
using System.Runtime.Serialization;

namespace tordenia.os.Custom.JalneRel
{
    /// <summary>
    /// With DataContract, only members marked DataMember are serialized, each under its Name.
    /// Renaming a C# property keeps the wire format; changing a Name changes it.
    /// </summary>
    [DataContract]
    public class ParkInOutInfo
    {
        //服务器密钥
        [DataMember(Name = "serviceKey")]
        public string ServiceKey { set; get; }

        //设备ID
        [DataMember(Name = "deviceID")]
        public string DeviceID { set; get; }

        //主机编号,0～255(对应私有协议中的道号,例如:ChannelId为1时,给服务器返回时controllerNo应为0,
        //ChannelId为2时,给服务器返回时controllerNo应为1)
        [DataMember(Name = "controllerNo")]
        public string ControllerNo { set; get; }

        //设备名称
        [DataMember(Name = "fullName")]
        public string FullName { set; get; }

        //出入口判断; 0-出; 1-进
        [DataMember(Name = "inOut")]
        public string InOut { set; get; }

        //车牌号码
        [DataMember(Name = "plateNo")]
        public string PlateNo { set; get; }

        //车牌颜色:1蓝色 2黄色 3白色
        [DataMember(Name = "plateColor")]
        public string PlateColor { set; get; }

        //识别时间.格式:yyyy-MM-dd HH:mm:ss
        [DataMember(Name = "time")]
        public string Time { set; get; }

        //识别照片需要进行base64编码处理
        [DataMember(Name = "image")]
        public string Image { set; get; }
    }
}
