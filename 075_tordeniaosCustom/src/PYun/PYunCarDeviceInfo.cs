/*
 * Builds a device record from a park controller for serialization, with the JSON field names set
 * by the DataMember attributes. From copies the controller's address, road name, creation date and
 * in/out flag into it.
 */
using tordenia.os.Park.Controller;
using tordenia.os.Util;
using Newtonsoft.Json;
using System.Runtime.Serialization;

namespace tordenia.os.Custom.PYun
{
    [DataContract]
    public class PYunCarDeviceInfo : PYunResquest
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
        /// Returns null for a null controller rather than throwing, so callers must check the
        /// result.
        /// </summary>
        public static PYunCarDeviceInfo From(ControllerModel controller)
        {
            if (controller == null)
                return null;
            // Direction is 2 when InOutFlag is IN and 1 for any other flag. The device ID combines
            // the configured park ID with the controller number.
            return new PYunCarDeviceInfo()
            {
                VideoID = PYunUtil.GenerateDeviceID(Config.ParkID, controller.ControllerNo),
                StandardAddrCode = controller.InstallAddress,
                AddrDescribe = controller.CtrlRoadName,
                InstallTime = DateUtil.Format(controller.CreateDate),
                Direction = controller.InOutFlag == InOutStatus.IN ? 2 : 1,

            };
        }
    }
}
