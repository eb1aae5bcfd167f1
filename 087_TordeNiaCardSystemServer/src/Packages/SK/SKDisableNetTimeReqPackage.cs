using System.Runtime.Serialization;

namespace TordeNia.CardSystem.Server.Packages.SK
{
    /// <summary>
    /// 关闭网络时间
    /// </summary>
    public class SKDisableNetTimeReqPackage : SKReqPackage
    {
        /// <summary>
        /// Parameter-setting command 32 with group 6002, the same group the heartbeat interval
        /// command uses; only the field sent (sntp versus heartTime) tells them apart.
        /// </summary>
        public SKDisableNetTimeReqPackage()
            : base()
        {
            this.Command = 32;
            this.ReqRes = 0;
            this.CommandReply = 1;

            this.Group = 6002;
            // Zero is written out here because this member does not set EmitDefaultValue to false.
            this.Sntp = 0;
        }

        public override string GetPackageName()
        {
            return "关闭网络时间";
        }

        /// <summary>
        /// Use different variables in "parameter setting" commands in order to distinguish. 
        /// "parameter setting" commands are: 1 (remote open), 5 (set time), 32 (set individual commands)
        /// </summary>
        [DataMember(Name = "group")]
        public int Group { get; set; }

        /// <summary>
        /// 关闭网络时间
        /// </summary>
        [DataMember(Name = "sntp")]
        public int Sntp { get; set; }
    }
}
