using System;
using System.Runtime.Serialization;

namespace TordeNia.CardSystem.Server.Packages.ZS
{
    /// <summary>
    /// 推送刷IC卡结果消息
    /// </summary>
    public class ZSPushICCardResultReqPackage : ZSReqPackage
    {
        public const string CMD_CODE = "wgin_read";
        /// <summary>
        /// The version is cleared for pushes; the serial is read from the top-level sn key, not
        /// from the body.
        /// </summary>
        public ZSPushICCardResultReqPackage()
            : base()
        {
            Version = null;
        }

        public override string GetPackageName()
        {
            return "推送刷IC卡结果";
        }

        /// <summary>
        /// 结果类型：wgin_result 或 wgin_read
        /// </summary>
        [DataMember(Name = "type")]
        public string PushType { get; set; }

        /// <summary>
        /// 推送信息体
        /// </summary>
        [DataMember(Name = "body")]
        public ZSICCardResultPackageBody Body { get; set; }

        /// <summary>
        /// 设备主机序列号
        /// </summary>
        [DataMember(Name = "sn")]
        public override string DeviceSN { get; set; }
    }

    /// <summary>
    /// IC卡推送信息体
    /// </summary>
    [Serializable]
    [DataContract]
    public class ZSICCardResultPackageBody
    {
        /// <summary>
        /// 年龄(大于0且有效才是年龄值)
        /// </summary>
        [DataMember(Name = "age")]
        public int Age { get; set; }

        /// <summary>
        /// 性别，0：未知， 1：男 2：女
        /// </summary>
        [DataMember(Name = "sex")]
        public int Sex { get; set; }

        /// <summary>
        /// 识别失败返回代码（如果识别成功，则code为0）
        /// </summary>
        [DataMember(Name = "code")]
        public int Code { get; set; }

        /// <summary>
        /// 错误信息（如果识别成功，则字段error_msg不存在）
        /// </summary>
        [DataMember(Name = "error_msg", IsRequired = false, EmitDefaultValue = false)]
        public string ErrorMsg { get; set; }

        /// <summary>
        /// 是否佩戴帽子，默认值-1：未知，0：不佩戴，1：佩戴
        /// </summary>
        [DataMember(Name = "hat")]
        public int Hat { get; set; }

        /// <summary>
        /// 布尔值，识别成功返回的图片是否存在，当值为0时后面三个字段没有
        /// </summary>
        [DataMember(Name = "imgexist", IsRequired = false, EmitDefaultValue = false)]
        public int ImgExist { get; set; }

        /// <summary>
        /// 人脸图像数据长度
        /// </summary>
        [DataMember(Name = "imglen", IsRequired = false, EmitDefaultValue = false)]
        public int ImgSize { get; set; }
        /// <summary>
        /// Image content; absent when no image exists.
        /// </summary>
        [DataMember(Name = "imgdata", IsRequired = false, EmitDefaultValue = false)]
        public string ImgData { get; set; }

        /// <summary>
        /// 图片路径（只有当识别服务器设置了输出图片路径的时候（需要在ini文件保存选项，前端是什么）才有，一般识别图片模拟量出入标准设备时使用）
        /// </summary>
        [DataMember(Name = "imgpath", IsRequired = false, EmitDefaultValue = false)]
        public string ImgPath { get; set; }

        /// <summary>
        /// 是否佩戴口罩，默认值 -1：未知， 0：不戴口罩，1：戴口罩
        /// </summary>
        [DataMember(Name = "mask")]
        public int Mask { get; set; }

        /// <summary>
        /// 是否匹配，1是匹配，0是不匹
        /// </summary>
        [DataMember(Name = "match")]
        public int Matched { get; set; }

        /// <summary>
        /// 0：未匹配白名单；1：白名单；2：黑名单；3：陌生人；4：名单外；
        /// </summary>
        [DataMember(Name = "matchRole")]
        public int Role { get; set; }

        /// <summary>
        /// name（名字）
        /// </summary>
        [DataMember(Name = "name")]
        public string Name { get; set; }

        /// <summary>
        /// 身份证号，只对本地认证
        /// </summary>
        [DataMember(Name = "per_id")]
        public string PerID { get; set; }

        /// <summary>
        /// 序列号(跟jpg文件名相同， 毫秒秒数)
        /// </summary>
        [DataMember(Name = "sequence")]
        public long Sequence { get; set; }

        /// <summary>
        /// 温度（摄氏度）
        /// </summary>
        [DataMember(Name = "tep")]
        public int Tep { get; set; }

        /// <summary>
        /// 秒数（跟jpg文件名相同）
        /// </summary>
        [DataMember(Name = "tvsec")]
        public long Tvsec { get; set; }

        /// <summary>
        /// 刷韦根卡类型（1，韦根26；2，韦根34）
        /// </summary>
        [DataMember(Name = "type")]
        public int WGType { get; set; }

        /// <summary>
        /// 刷韦根卡卡号
        /// </summary>
        [DataMember(Name = "wg_num")]
        public long WGNnum { get; set; }

        /// <summary>
        /// 0: quick 1: low 2: normal 3: high
        /// </summary>
        [DataMember(Name = "reco_mode")]
        public int RecoMode { get; set; }
    }
}
