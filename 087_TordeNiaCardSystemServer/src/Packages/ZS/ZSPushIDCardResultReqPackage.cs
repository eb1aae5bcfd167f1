/*
 * Holds an ID card read result pushed by a device. It has a result type, an optional photo link
 * and a body with the card fields, face image data, match flags, temperature and timing. Many body
 * members use EmitDefaultValue = false, so a null string or zero int is left out when writing, and
 * an absent member keeps its C# default when reading. A missing error_code therefore reads back as
 * 0, the success value, and a missing hat or mask reads as 0 rather than -1.
 */
using System;
using System.Runtime.Serialization;

namespace TordeNia.CardSystem.Server.Packages.ZS
{
    /// <summary>
    /// 推送刷二代身份证结果消息
    /// </summary>
    public class ZSPushIDCardResultReqPackage : ZSReqPackage
    {
        /// <summary>
        /// Command code for this push; the constructor does not copy it into Cmd.
        /// </summary>
        public const string CMD_CODE = "idcard_read";
        /// <summary>
        /// Runs the base constructor first; PushType, ImgUrl and Body stay null until they are set.
        /// </summary>
        public ZSPushIDCardResultReqPackage()
            : base()
        {
            // Version is cleared after the base constructor, so whatever the base set is dropped.
            Version = null;
        }

        public override string GetPackageName()
        {
            return "推送刷身份证结果";
        }

        /// <summary>
        /// 结果类型：result或者id_card
        /// </summary>
        [DataMember(Name = "type")]
        public string PushType { get; set; }

        /// <summary>
        /// 照片文件链接(如果识别成功返回该信息)。
        /// </summary>
        [DataMember(Name = "imgurl", IsRequired = false, EmitDefaultValue = false)]
        public string ImgUrl { get; set; }

        /// <summary>
        /// 推送信息体
        /// </summary>
        [DataMember(Name = "body")]
        public ZSIDCardResultPackageBody Body { get; set; }
    }

    /// <summary>
    /// 身份证推送信息体
    /// </summary>
    [Serializable]
    [DataContract]
    public class ZSIDCardResultPackageBody
    {
        /// <summary>
        /// 地址
        /// </summary>
        [DataMember(Name = "addr", IsRequired = false, EmitDefaultValue = false)]
        public string Addr { get; set; }

        /// <summary>
        /// 出生年月
        /// </summary>
        [DataMember(Name = "birthday", IsRequired = false, EmitDefaultValue = false)]
        public string Birthday { get; set; }

        /// <summary>
        /// 签发日期
        /// </summary>
        [DataMember(Name = "startdate", IsRequired = false, EmitDefaultValue = false)]
        public string StartDate { get; set; }

        /// <summary>
        /// end_date(截止有效期)
        /// </summary>
        [DataMember(Name = "enddate", IsRequired = false, EmitDefaultValue = false)]
        public string EndDate { get; set; }

        /// <summary>
        /// 识别失败返回代码(如果识别成功，则error_code为0)
        /// </summary>
        [DataMember(Name = "error_code", IsRequired = false, EmitDefaultValue = false)]
        public int Code { get; set; }

        /// <summary>
        /// 人脸图像数据长度
        /// </summary>
        [DataMember(Name = "faceimglen", IsRequired = false, EmitDefaultValue = false)]
        public int ImgSize { get; set; }
        /// <summary>
        /// Face image data whose length is given by faceimglen. Both are left out when null or 0,
        /// unlike imglen and imgpath, which carry no such setting.
        /// </summary>
        [DataMember(Name = "face_imgdata", IsRequired = false, EmitDefaultValue = false)]
        public string ImgData { get; set; }

        /// <summary>
        /// 性别
        /// </summary>
        [DataMember(Name = "gender", IsRequired = false, EmitDefaultValue = false)]
        public string Gender { get; set; }

        /// <summary>
        /// 是否佩戴帽子，默认值-1：未知，0：不佩戴，1：佩戴
        /// </summary>
        [DataMember(Name = "hat")]
        public int Hat { get; set; }

        /// <summary>
        /// 身份证号码
        /// </summary>
        [DataMember(Name = "idcard")]
        public string IDCard { get; set; }

        /// <summary>
        /// 人脸图像数据长度
        /// </summary>
        [DataMember(Name = "imglen")]
        public int ImgLen { get; set; }

        /// <summary>
        /// 图片路径
        /// </summary>
        [DataMember(Name = "imgpath")]
        public string ImgPath { get; set; }

        /// <summary>
        /// maker（发证机关）
        /// </summary>
        [DataMember(Name = "maker")]
        public string Maker { get; set; }

        /// <summary>
        /// 是否佩戴口罩，默认值 -1：未知， 0：不戴口罩，1：戴口罩
        /// </summary>
        [DataMember(Name = "mask")]
        public int Mask { get; set; }

        /// <summary>
        /// 是否匹配，1是匹配，0是不匹配
        /// </summary>
        [DataMember(Name = "match")]
        public int Matched { get; set; }

        /// <summary>
        /// name（姓名）
        /// </summary>
        [DataMember(Name = "name")]
        public string Name { get; set; }

        /// <summary>
        /// 民族
        /// </summary>
        [DataMember(Name = "national")]
        public string National { get; set; }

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
    }
}
