/*
 * Defines the data item carried in TorbeVio messages: the abstract base holds model, parent
 * device, device and code, and TorbeVioUpMsgData adds an untyped Value. Every constructor path
 * reaches the base's parameterless constructor, which sets Model from TorbeVioConfig.ModelCode and
 * ParentDeviceId to an empty string. The device and code overloads then add their values on top.
 */
using System.Runtime.Serialization;
using tordenia.os.Util;

namespace tordenia.os.Custom.TorbeVio
{
    /// <summary>
    /// Common envelope fields for every TorbeVio device message. Derived types add the payload.
    /// Serialized names come from the DataMember names, not the property names.
    /// </summary>
    [DataContract]
    public abstract class TorbeVioMsgDataBase : ResultData
    {
        private string model;
        private string parentDeviceId;
        private string deviceID;
        private string code;

        [DataMember(Name = "model")]
        public string Model
        {
            get
            {
                return model;
            }
            set
            {
                model = value;
            }
        }

        [DataMember(Name = "parentDeviceId")]
        public string ParentDeviceId
        {
            get
            {
                return parentDeviceId;
            }
            set
            {
                parentDeviceId = value;
            }
        }

        [DataMember(Name = "deviceId")]
        public string DeviceID
        {
            get
            {
                return deviceID;
            }
            set
            {
                deviceID = value;
            }
        }

        [DataMember(Name = "code")]
        public string Code
        {
            get
            {
                return code;
            }
            set
            {
                code = value;
            }
        }

        public TorbeVioMsgDataBase()
        {
            // TorbeVioConfig.ModelCode is read as each item is created, so each item carries the
            // value it had at that moment.
            Model = TorbeVioConfig.ModelCode;
            ParentDeviceId = "";
        }

        public TorbeVioMsgDataBase(string deviceId)
            : this()
        {
            DeviceID = deviceId;
        }
    }

    [DataContract]
    public class TorbeVioUpMsgData : TorbeVioMsgDataBase
    {
        /// <summary>
        /// Typed as object so one class can carry any payload, with Code naming what it is; for
        /// example, the heartbeat sends code "ota_version" with a string value.
        /// </summary>
        private object value;

        [DataMember(Name = "value")]
        public object Value
        {
            get
            {
                return value;
            }
            set
            {
                this.value = value;
            }
        }

        public TorbeVioUpMsgData()
        {
        }

        public TorbeVioUpMsgData(string deviceId) : base(deviceId)
        {
        }

        public TorbeVioUpMsgData(string deviceId, string code, object value) : base(deviceId)
        {
            this.Code = code;
            this.Value = value;
        }
    }
}
