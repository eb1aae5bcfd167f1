/*
 * Builds a ZS set-time request with the command ss_set_timing and ReqRes 0. Its body holds the
 * time, formatted by ZSTimePackageBody.
 */
using System;
using TordeNia.Common;
using System.Runtime.Serialization;

namespace TordeNia.CardSystem.Server.Packages.ZS
{
    public class ZSSetTimeReqPackage : ZSReqPackage
    {
        #region Constant

        public const string CMD_CODE = "ss_set_timing";

        #endregion

        public ZSSetTimeReqPackage()
        {
            this.Cmd = CMD_CODE;
            this.ReqRes = 0;
        }

        /// <summary>
        /// this() supplies Cmd and ReqRes, so only the body is filled in here. The parameterless
        /// form leaves Body null.
        /// </summary>
        public ZSSetTimeReqPackage(DateTime time) : this()
        {
            Body = new ZSTimePackageBody(time);
        }

        public override string GetPackageName()
        {
            return "设置时间";
        }

        [DataMember(Name = "body")]
        public ZSTimePackageBody Body { get; set; }
    }
}
