/*
 * Builds a POST request to a device's openDoorControl endpoint for a remote door open, carrying
 * the password, a control type and free content.
 */
using TordeNia.Common;
using System.Runtime.Serialization;

namespace TordeNia.CardSystem.Server.Packages.YF
{
    public class YFDoorOpenReqPackage : YFPostReqPackage
    {
        public YFDoorOpenReqPackage()
        {
            // type starts at 1. Because it has EmitDefaultValue false, setting CtrlType to 0 drops
            // it from the serialized body.
            CtrlType = 1;
        }

        public override string GetPackageName()
        {
            return "远程开门";
        }

        protected override string GetRequestUrl(string ip)
        {
            return string.Format("http://{0}:{1}/device/openDoorControl", ip, PORT);
        }

        [DataMember(Name = "pass")]
        public string Pass { get; set; }

        [DataMember(Name = "type", EmitDefaultValue = false)]
        public virtual int CtrlType { get; set; }

        [DataMember(Name = "content")]
        public virtual string Content { get; set; }
    }
}
