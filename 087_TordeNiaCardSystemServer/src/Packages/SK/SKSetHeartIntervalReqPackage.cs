using System.Runtime.Serialization;

namespace TordeNia.CardSystem.Server.Packages.SK
{
    /// <summary>
    /// 设置心跳时间间隔
    /// </summary>
    public class SKSetHeartIntervalReqPackage : SKReqPackage
    {
        /// <summary>
        /// Group 6002, shared with SKDisableNetTimeReqPackage. HeartTime is always sent, so a 0
        /// goes out unless the caller sets a value.
        /// </summary>
        public SKSetHeartIntervalReqPackage()
            : base()
        {
            this.Command = 32;
            this.ReqRes = 0;
            this.CommandReply = 1;

            this.Group = 6002;
        }

        public override string GetPackageName()
        {
            return "设置心跳时间间隔";
        }

        /// <summary>
        /// Use different variables in "parameter setting" commands in order to distinguish. 
        /// "parameter setting" commands are: 1 (remote open), 5 (set time), 32 (set individual commands)
        /// </summary>
        [DataMember(Name = "group")]
        public int Group { get; set; }

        /// <summary>
        /// heartTime 设置心跳时间间隔
        /// </summary>
        [DataMember(Name = "heartTime")]
        public int HeartTime { get; set; }
    }
}
