/*
 * Builds acknowledgement messages. The parameterless constructor sets direction "1", an empty
 * control type, type "ack" and an empty Data list. The other two constructors chain to it, set
 * Sequence and add one entry for the device, with the value "1" or the supplied error text.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace tordenia.os.Custom.TorbeVio
{
        [DataContract]
    public class TorbeVioActMsg : TorbeVioMsgBase
    {
        /// <summary>
        /// { "FlowDirection":"1", "Sequence":"2751","ControlType":"", "MessageType":"ack","Data":[{ "DeviceId":"JXSKN01","MessageType":"ack","Data":"1"}]}
        /// </summary>
        [DataMember(Name = "data")]
        public List<TorbeVioUpMsgData> Data { get; set; }
        
        public TorbeVioActMsg()
        {
            FlowDirection = "1";
            ControlType = "";
            MessageType = "ack";
            // Data is created here so the chained constructors can Add without a null check.
            Data=new List<TorbeVioUpMsgData>();
        }

        /// <summary>
        /// 控制确认消息构造函数
        /// </summary>
        public TorbeVioActMsg(string sequence,string deviceId)
             : this()
        {
            Sequence = sequence;
            var data = new TorbeVioUpMsgData(deviceId, "ack", "1");
            Data.Add(data);
        }


        /// <summary>
        /// 控制确认消息构造函数
        /// </summary>
        public TorbeVioActMsg(string sequence, string deviceId,string errMsg)
            : this()
        {
            Sequence = sequence;
            var data = new TorbeVioUpMsgData(deviceId, "ack", errMsg);
            Data.Add(data);
        }

    }
}
