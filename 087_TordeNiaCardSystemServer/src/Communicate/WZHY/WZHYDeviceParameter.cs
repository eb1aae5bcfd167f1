using System;
using System.Runtime.Serialization;

namespace TordeNia.CardSystem.Server.Communicate.WZHY
{
    /// <summary>
    /// 设备参数
    /// </summary>
    [Serializable]
    [DataContract]
    public class WZHYDeviceParameter
    {
        /// <summary>
        /// 设备名称
        /// </summary>
        [DataMember(Name = "devicename", EmitDefaultValue = false, IsRequired = false)]
        public string Devicename { get; set; }

        /// <summary>
        /// MAC地址
        /// </summary>
        [DataMember(Name = "Mac_addr", EmitDefaultValue = false, IsRequired = false)]
        public string Macaddr { get; set; }

        /// <summary>
        /// SN码
        /// </summary>
        [DataMember(Name = "SN", EmitDefaultValue = false, IsRequired = false)]
        public string SN { get; set; }

        /// <summary>
        /// 设备备注
        /// </summary>
        [DataMember(Name = "location", EmitDefaultValue = false, IsRequired = false)]
        public string Location { get; set; }

        /// <summary>
        /// 进出方向（0 进 1 出）
        /// </summary>
        [DataMember(Name = "inout", EmitDefaultValue = false, IsRequired = false)]
        public int Inout { get; set; }

        /// <summary>
        /// 远程服务器连接的密码
        /// </summary>
        [DataMember(Name = "pwd", EmitDefaultValue = false, IsRequired = false)]
        public string Pwd { get; set; }

        /// <summary>
        /// 识别白光阈值
        /// </summary>
        [DataMember(Name = "whitevalue", EmitDefaultValue = false, IsRequired = false)]
        public int Whitevalue { get; set; }

        /// <summary>
        /// 地图分辨率(见上位机开发手册)
        /// </summary>
        [DataMember(Name = "mapvalue", EmitDefaultValue = false, IsRequired = false)]
        public int Mapvalue { get; set; }

        /// <summary>
        /// 上传识别结果服务器地址，单次比对之间的间隔，针对IC/ID开关，DB调用此接口不生效
        /// </summary>
        [DataMember(Name = "recogSpaceTime", EmitDefaultValue = false, IsRequired = false)]
        public int RecogSpaceTime { get; set; }

        /// <summary>
        /// 延时开关值
        /// </summary>
        [DataMember(Name = "delayvalue", EmitDefaultValue = false, IsRequired = false)]
        public int Delayvalue { get; set; }

        /// <summary>
        /// 补光灯亮度（0-100），需先开启supplementLightMode：RGB补光灯
        /// </summary>
        [DataMember(Name = "lightLevelPercent", EmitDefaultValue = false, IsRequired = false)]
        public int LightLevelPercent { get; set; }

        /// <summary>
        /// 补光灯补光方式 0：自动补光；1：定时开启补光；2：定时关闭补光
        /// </summary>
        [DataMember(Name = "lightType", EmitDefaultValue = false, IsRequired = false)]
        public int LightType { get; set; }

        /// <summary>
        /// 带灯货柜开启时间
        /// </summary>
        [DataMember(Name = "lightTimeStart", EmitDefaultValue = false, IsRequired = false)]
        public string LightTimeStart { get; set; }

        /// <summary>
        /// 带灯货柜关闭时间
        /// </summary>
        [DataMember(Name = "lightTimeEnd", EmitDefaultValue = false, IsRequired = false)]
        public string LightTimeEnd { get; set; }

        /// <summary>
        /// 系统音量
        /// </summary>
        [DataMember(Name = "systemVol", EmitDefaultValue = false, IsRequired = false)]
        public int SystemVol { get; set; }

        /// <summary>
        /// 识别距离
        /// </summary>
        [DataMember(Name = "detectRange", EmitDefaultValue = false, IsRequired = false)]
        public int DetectRange { get; set; }

        /// <summary>
        /// 输出类型（0 标准韦根输出 1 分离输出,2:M2M协议输出）
        /// </summary>
        [DataMember(Name = "wgOutType", EmitDefaultValue = false, IsRequired = false)]
        public int WgOutType { get; set; }

        /// <summary>
        /// 双向输出模式。0：正常；1：OUT补偿1；2：INT补偿0
        /// </summary>
        [DataMember(Name = "wgInOutMode", EmitDefaultValue = false, IsRequired = false)]
        public int WgInOutMode { get; set; }

        /// <summary>
        /// 活体检测
        /// </summary>
        [DataMember(Name = "livenessEnable", EmitDefaultValue = false, IsRequired = false)]
        public int LivenessEnable { get; set; }

        /// <summary>
        /// 图片保存开关
        /// </summary>
        [DataMember(Name = "InfraredImaging", EmitDefaultValue = false, IsRequired = false)]
        public int InfraredImaging { get; set; }

        /// <summary>
        /// 活体检测阈值
        /// </summary>
        [DataMember(Name = "livenessValue", EmitDefaultValue = false, IsRequired = false)]
        public int LivenessValue { get; set; }

        /// <summary>
        /// 1：模板识别 2：黑白名单识别
        /// </summary>
        [DataMember(Name = "recogModeDB", EmitDefaultValue = false, IsRequired = false)]
        public int RecogModeDB { get; set; }

        /// <summary>
        /// 1：最多输出IC卡前8位 2：最多输出IC卡前26位
        /// </summary>
        [DataMember(Name = "recogModeIC", EmitDefaultValue = false, IsRequired = false)]
        public int RecogModeIC { get; set; }

        /// <summary>
        /// 1：最多输出ID卡前8位 2：最多输出ID卡前26位
        /// </summary>
        [DataMember(Name = "recogModeID", EmitDefaultValue = false, IsRequired = false)]
        public int RecogModeID { get; set; }

        /// <summary>
        /// 是否开启声音检测，0开启，1 关闭
        /// </summary>
        [DataMember(Name = "detectVoiceEnable", EmitDefaultValue = false, IsRequired = false)]
        public int DetectVoiceEnable { get; set; }

        /// <summary>
        /// 识别验证通过后继电器是否参与开闸
        /// </summary>
        [DataMember(Name = "recogRelay", EmitDefaultValue = false, IsRequired = false)]
        public int RecogRelay { get; set; }

        /// <summary>
        /// 定时重启时间（空为关闭定时重启）
        /// </summary>
        [DataMember(Name = "rebootTime", EmitDefaultValue = false, IsRequired = false)]
        public string RebootTime { get; set; }
        
        /// <summary>
        /// 体温模块是否开启(体温识别开启时，为 2，未开启时，为 8)
        /// </summary>
        [DataMember(Name = "TemperatureMode", EmitDefaultValue = false, IsRequired = false)]
        public int TemperatureMode { get; set; }

        /// <summary>
        /// 正常体温最大值
        /// </summary>
        [DataMember(Name = "TempNormalMax", EmitDefaultValue = false, IsRequired = false)]
        public string TempNormalMax { get; set; }

        /// <summary>
        /// 是否开启热成像识别（0:关闭 1:开启）
        /// </summary>
        [DataMember(Name = "TempThermography", EmitDefaultValue = false, IsRequired = false)]
        public int TempThermography { get; set; }

        /// <summary>
        ///  0：关闭室外模式，默认不支持室外环境
        ///  1：开启室外模式，默认支持室外环境
        /// </summary>
        [DataMember(Name = "OutSideDetectMode ", EmitDefaultValue = false, IsRequired = false)]
        public int OutSideDetectMode { get; set; }

        /// <summary>
        /// 戴口罩： 0：识别戴口罩，1: 过滤戴口罩
        /// </summary>
        [DataMember(Name = "EnableMasks", EmitDefaultValue = false, IsRequired = false)]
        public int EnableMasks { get; set; }

        /// <summary>
        /// 上传原型图（1(绿圈)上传 2(文字)自定义上传)
        /// </summary>
        [DataMember(Name = "IntelligentRecognition", EmitDefaultValue = false, IsRequired = false)]
        public int IntelligentRecognition { get; set; }

        /// <summary>
        ///  继电器mode， 0：持续0.5秒开启；1: 与补光灯共用
        /// </summary>
        [DataMember(Name = "relayMode", EmitDefaultValue = false, IsRequired = false)]
        public int RelayMode { get; set; }

        /// <summary>
        /// 二维码设置抬头
        /// </summary>
        [DataMember(Name = "banner", EmitDefaultValue = false, IsRequired = false)]
        public string Banner { get; set; }

        /// <summary>
        /// 二维码结果是否展示抬头，默认不开启
        /// </summary>
        [DataMember(Name = "bannerEnable", EmitDefaultValue = false, IsRequired = false)]
        public int bannerEnable { get; set; }

        /// <summary>
        /// 两次二维码扫描结果的间隔，单位（秒）
        /// </summary>
        [DataMember(Name = "bannerSpaceTime", EmitDefaultValue = false, IsRequired = false)]
        public int BannerSpaceTime { get; set; }

        /// <summary>
        /// 视频剪裁（0：关闭 1:开启）
        /// </summary>
        [DataMember(Name = "VideoSwitch", EmitDefaultValue = false, IsRequired = false)]
        public int VideoSwitch { get; set; }

        /// <summary>
        /// 语音播报设置（0默认 1静音   2自定义语音）
        /// </summary>
        [DataMember(Name = "voiceSetting", EmitDefaultValue = false, IsRequired = false)]
        public int VoiceSetting { get; set; }

        /// <summary>
        /// 自定义播报语音（第三方可使用此字段名字做语音操作）
        /// e.g:customVoice  ==  手环机主管欢迎您
        /// </summary>
        [DataMember(Name = "customVoice", EmitDefaultValue = false, IsRequired = false)]
        public string CustomVoice { get; set; }

        /// <summary>
        /// 结果显示界面位置
        /// </summary>
        [DataMember(Name = "resultDisplayMode", EmitDefaultValue = false, IsRequired = false)]
        public int ResultDisplayMode { get; set; }

        /// <summary>
        /// 识别结果定制
        /// </summary>
        [DataMember(Name = "resultCustomization", EmitDefaultValue = false, IsRequired = false)]
        public string ResultCustomization { get; set; }

        /// <summary>
        /// 设置密码开门
        /// </summary>
        [DataMember(Name = "passwordOpendoor", EmitDefaultValue = false, IsRequired = false)]
        public int PasswordOpendoor { get; set; }

        /// <summary>
        /// 开门密码
        /// </summary>
        [DataMember(Name = "doorPassword", EmitDefaultValue = false, IsRequired = false)]
        public string DoorPassword { get; set; }
    }
}
