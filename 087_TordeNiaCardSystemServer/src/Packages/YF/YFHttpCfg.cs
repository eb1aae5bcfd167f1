/*
 * Data contract of callback strings for a device, one for each kind of device event. Each one is
 * sent under the exact name in its DataMember attribute.
 */
using TordeNia.Common;
using System;
using System.Runtime.Serialization;

namespace TordeNia.CardSystem.Server.Packages.YF
{
    [Serializable]
    [DataContract]
    public class YFHttpCfg
    {
        /// <summary>
        /// The constructor sets nothing, so any callback left unassigned stays null. No member sets
        /// EmitDefaultValue false, so a null callback is still written out.
        /// </summary>
        public YFHttpCfg()
        {
        }

        [DataMember(Name = "heartBeatCallback")]
        public string HeartBeatCallback { get; set; }

        [DataMember(Name = "identifyCallback")]
        public string IdentifyCallback { get; set; }

        [DataMember(Name = "imgRegCallback")]
        public string ImgRegCallback { get; set; }

        [DataMember(Name = "eventCallback")]
        public string EventCallback { get; set; }

        [DataMember(Name = "QRCodeCallback")]
        public string QRCodeCallback { get; set; }

        [DataMember(Name = "fingerRegCallback")]
        public string FingerRegCallback { get; set; }

        [DataMember(Name = "cardRegCallback")]
        public string CardRegCallback { get; set; }
    }
}
