/*
 * Message data for a child device, extending TorbeVioUpMsgData with a room and a device name under
 * the JSON keys room and name. The constructors chain: the fullest one passes deviceId to the
 * base, sets the inherited Code and Value, then sets Room and Name.
 */
using System;
using System.Runtime.Serialization;

namespace tordenia.os.Custom.TorbeVio
{
    [DataContractAttribute]
    public class TorbeVioUpChildDeviceMsgData : TorbeVioUpMsgData
    {

        /// <summary>
        /// 位置
        /// </summary>
        private String room;
        [DataMember(Name = "room")]
        public String Room
        {
            get { return room; }
            set { room = value; }
        }

        /// <summary>
        /// 设备名
        /// </summary>
        private String name;
        [DataMember(Name = "name")]
        public String Name
        {
            get { return name; }
            set { name = value; }
        }

        /// <summary>
        /// Builds an empty instance with every field left unset.
        /// </summary>
        public TorbeVioUpChildDeviceMsgData() { }

        public TorbeVioUpChildDeviceMsgData(String deviceId) : base(deviceId)
        {

        }

        public TorbeVioUpChildDeviceMsgData(string deviceId, string code, Object value) : base(deviceId)
        {
            this.Code = code;
            this.Value = value;
        }

        public TorbeVioUpChildDeviceMsgData(String room, string name, string deviceId, string code, Object value) : this(deviceId, code, value)
        {
            this.Room = room;
            this.Name = name;
        }

    }
}
