/*
 * Builds the command 32 setting with group 8001, which resets a device to factory settings. UnPack
 * parses the device's answer as SKSingleResPackage.
 */
using System.Runtime.Serialization;

namespace TordeNia.CardSystem.Server.Packages.SK
{
    /// <summary>
    /// 设备恢复出厂指令（设备初始化）
    /// </summary>
    public class SKResetFactoryReqPackage : SKReqPackage
    {
        public SKResetFactoryReqPackage()
            : base()
        {
            this.Command = 32;
            this.ReqRes = 0;
            this.CommandReply = 1;

            this.Group = 8001;
            // A ResetFactory value of 0 would be left out of the JSON entirely, so this default of
            // 1 keeps the field in the message.
            this.ResetFactory = 1;
        }

        public override string GetPackageName()
        {
            return "设备恢复出厂指令（设备初始化）";
        }

        /// <summary>
        /// group
        /// </summary>
        [DataMember(Name = "group")]
        public int Group { get; set; }

        /// <summary>
        /// 1:恢复出厂设置，刷卡数据不清零 2:开门成功并清除刷卡记录
        /// </summary>
        [DataMember(Name = "resetFactory", EmitDefaultValue = false)]
        public int ResetFactory { get; set; }
    }
}
