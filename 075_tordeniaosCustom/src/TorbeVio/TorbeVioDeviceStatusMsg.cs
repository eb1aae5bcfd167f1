/*
 * Builds a device status message from a numeric status. A status of 1 yields "online" with the
 * value "1".
 */
using System.Runtime.Serialization;

namespace tordenia.os.Custom.TorbeVio
{
    /// <summary>
    /// 设备状态消息
    /// </summary>
    [DataContract]
    public class TorbeVioDeviceStatusMsg : TorbeVioUpMsg
    {
        /// <param name="deviceId">设备编号</param>
        /// <param name="deviceStatus">设备状态 1:在线 0：离线</param>
        public TorbeVioDeviceStatusMsg(string deviceId, int deviceStatus)
        {
            FlowDirection = "1";
            ControlType = "";
            // Any status other than 1, including unexpected codes, is reported as offline with the
            // value "0".
            MessageType = deviceStatus == 1 ? "online" : "offline";

            var data = new TorbeVioUpMsgData(deviceId, deviceStatus == 1 ? "online" : "offline", deviceStatus == 1 ? "1" : "0");

            Data.Add(data);
        }
    }
}
