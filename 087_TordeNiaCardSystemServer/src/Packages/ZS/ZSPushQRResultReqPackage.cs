/*
 * Holds a QR code scan pushed by a device: the code text, a time, a base64 image and the device
 * serial, all inside the body. The package's DeviceSN is read from that body.
 */
using System;
using System.Runtime.Serialization;

namespace TordeNia.CardSystem.Server.Packages.ZS
{
    /// <summary>
    /// 推送刷ZS二维码结果消息
    /// </summary>
    public class ZSPushQRResultReqPackage : ZSReqPackage
    {
        public const string CMD_CODE = "send_qr_msg";
        public ZSPushQRResultReqPackage()
            : base()
        {
            // Version is cleared after the base constructor runs.
            Version = null;
        }

        public override string GetPackageName()
        {
            return "推送刷二维码结果";
        }

        /// <summary>
        /// 推送信息体
        /// </summary>
        [DataMember(Name = "body")]
        public ZSQRResultPackageBody Body { get; set; }

        /// <summary>
        /// Only a getter is overridden, so the serial reported is the one nested in the body's sn
        /// member.
        /// </summary>
        public override string DeviceSN
        {
            get
            {
                // A package without a body reports a null serial instead of throwing.
                return Body == null ? null : Body.DeviceSN;
            }
        }
    }

    /// <summary>
    /// QR推送信息体
    /// </summary>
    [Serializable]
    [DataContract]
    public class ZSQRResultPackageBody
    {
        public ZSQRResultPackageBody() { }

        /// <summary>
        /// 二维码数据内容
        /// </summary>
        [DataMember(Name = "data")]
        public string Data { get; set; }

        /// <summary>
        /// 时间
        /// </summary>
        [DataMember(Name = "time")]
        public long Time { get; set; }

        /// <summary>
        /// 二维码图片的base64字符数据
        /// </summary>
        [DataMember(Name = "imgdata")]
        public string ImgData { get; set; }

        /// <summary>
        /// 设备主机序列号
        /// </summary>
        [DataMember(Name = "sn")]
        public string DeviceSN { get; set; }
    }
}
