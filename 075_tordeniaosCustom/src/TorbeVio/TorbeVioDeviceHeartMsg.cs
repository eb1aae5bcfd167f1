/*
 * Builds an upward heartbeat for one device with flow direction "1", an empty control type and
 * message type "heartbeat". It adds one data item whose code is "ota_version" and whose value is a
 * fixed string.
 */
using System.Runtime.Serialization;

namespace tordenia.os.Custom.TorbeVio
{
    [DataContract]
    public class TorbeVioDeviceHeartMsg : TorbeVioUpMsg
    {
        public TorbeVioDeviceHeartMsg(string deviceId)
            : base()
        {
            this.FlowDirection = "1";
            this.ControlType = "";
            this.MessageType = "heartbeat";

            TorbeVioUpMsgData data = new TorbeVioUpMsgData(deviceId, "ota_version", "MCUP134_1V2.19");
            this.Data.Add(data);
        }
    }
}
