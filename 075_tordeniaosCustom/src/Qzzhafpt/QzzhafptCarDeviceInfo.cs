using System.Runtime.Serialization;
using tordenia.os.Custom.PYun;
using tordenia.os.Park.Controller;

namespace tordenia.os.Custom.Qzzhafpt
{
    /// <summary>
    /// 车辆抓拍机 (the class was missing): the device PYunCarDeviceInfo describes (its fields, wire names and
    /// mapping from the controller, with Qzzhafpt's device-id rule), sent as a Qzzhafpt request.
    /// </summary>
    [DataContract]
    public class QzzhafptCarDeviceInfo : QzzhafptResquest
    {
        [DataMember(Name = "videoId")]
        public string VideoID { get; set; }
        [DataMember(Name = "standardAddrCode")]
        public string StandardAddrCode { get; set; }
        [DataMember(Name = "addrDescribe")]
        public string AddrDescribe { get; set; }
        [DataMember(Name = "installTime")]
        public string InstallTime { get; set; }
        [DataMember(Name = "direction")]
        public int Direction { get; set; }

        /// <summary>
        /// Null when controller is null.
        /// </summary>
        public static QzzhafptCarDeviceInfo From(ControllerModel controller)
        {
            PYunCarDeviceInfo device = PYunCarDeviceInfo.From(controller);
            if (device == null)
                return null;
            return new QzzhafptCarDeviceInfo
            {
                VideoID = device.VideoID,
                StandardAddrCode = device.StandardAddrCode,
                AddrDescribe = device.AddrDescribe,
                InstallTime = device.InstallTime,
                Direction = device.Direction,
            };
        }
    }
}
