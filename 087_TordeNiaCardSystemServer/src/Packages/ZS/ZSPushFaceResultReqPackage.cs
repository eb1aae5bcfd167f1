/*
 * Defines two message types. One holds a face recognition result pushed by a device, with a result
 * type, an optional timeout flag and a body. The other is a command that sets a device's MQTT
 * configuration over MQTT.
 */
using System;
using System.Runtime.Serialization;

namespace TordeNia.CardSystem.Server.Packages.ZS
{
    /// <summary>
    /// 推送人脸识别结果消息
    /// </summary>
    public class ZSPushFaceResultReqPackage : ZSReqPackage
    {
        public const string CMD_CODE = "face_result";
        public ZSPushFaceResultReqPackage()
            : base()
        {
            // Clears Version after the base constructor runs. Unlike ZSSetMqttByMqttReqPackage,
            // this constructor does not assign Cmd.
            Version = null;
        }

        public override string GetPackageName()
        {
            return "推送识别结果";
        }

        /// <summary>
        /// 结果类型：result或者id_card
        /// </summary>
        [DataMember(Name = "type")]
        public string PushType { get; set; }

        /// <summary>
        /// 判断是否是超时推送，"type" 是"timeout"
        /// </summary>
        [DataMember(Name = "flag", IsRequired = false, EmitDefaultValue = false)]
        public string Flag { get; set; }

        /// <summary>
        /// 推送信息体
        /// </summary>
        [DataMember(Name = "body")]
        public ZSFaceResultPackageBody Body { get; set; }
    }

    public class ZSSetMqttByMqttReqPackage : ZSReqPackage
    {
        public const string CMD_CODE = "set_mqtt_by_mqtt";
        public ZSSetMqttByMqttReqPackage()
            : base()
        {
            // Cmd carries the command code, and the chained constructor below inherits it.
            Cmd = CMD_CODE;
            ReqRes = 0;
        }
        public ZSSetMqttByMqttReqPackage(bool enable, string hostname, int port, string user, string pass)
            : this()
        {
            // This runs after this(), so the body is added to a package whose Cmd and ReqRes are
            // already set.
            this.Body = new ZSMqttConfigPackageBody(enable, hostname, port, user, pass);
        }

        public override string GetPackageName()
        {
            return "通过MQTT设置MQTT配置";
        }

        [DataMember(Name = "body")]
        public ZSMqttConfigPackageBody Body { get; set; }
    }
}
