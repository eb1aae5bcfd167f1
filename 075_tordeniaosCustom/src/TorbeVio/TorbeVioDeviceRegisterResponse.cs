/*
 * Response shape for a device registration call: code, message, data and traceId map to JSON keys
 * of the same lowercase names, and TorbeVioDeviceRegisterResponseData holds the device key, device
 * secret and client id. Data arrives as a string, while DecodedData is a separate typed member
 * that nothing in these classes fills from Data.
 */
using System.Runtime.Serialization;
using tordenia.os.Util;

namespace tordenia.os.Custom.TorbeVio
{
    [DataContract]
    public class TorbeVioDeviceRegisterResponse : tordenia.os.Util.ResultData
    {
        private int _Code;

        private string _Message;

        private string _Data;

        private TorbeVioDeviceRegisterResponseData _decodedData;

        private string _traceId;

        [DataMember(Name = "code")]
        public int Code
        {
            get { return _Code; }
            set { _Code = value; }
        }

        [DataMember(Name = "message")]
        public string Message
        {
            get { return _Message; }
            set { _Message = value; }
        }
        [DataMember(Name = "data")]
        public string Data
        {
            get { return _Data; }
            set { _Data = value; }
        }
        /// <summary>
        /// With no Name, this member serializes under "DecodedData"; IsRequired = false lets
        /// deserialization succeed when that key is absent.
        /// </summary>
        [DataMember(IsRequired = false)]
        public TorbeVioDeviceRegisterResponseData DecodedData
        {
            get { return _decodedData; }
            set { _decodedData = value; }
        }
        [DataMember(Name = "traceId")]
        public string TraceId
        {
            get { return _traceId; }
            set { _traceId = value; }
        }

        public TorbeVioDeviceRegisterResponse()
        {
        }

        /// <summary>
        /// Sets only Code and Message; Data, DecodedData and TraceId stay null.
        /// </summary>
        public TorbeVioDeviceRegisterResponse(int code, string message)
        {
            Code = code;
            Message = message;
        }
    }

    /// <summary>
    /// Typed counterpart of the Data string, read and written under the keys "deviceKey",
    /// "deviceSecret" and "clientId".
    /// </summary>
    [DataContract]
    public class TorbeVioDeviceRegisterResponseData : tordenia.os.Util.ResultData
    {
        // 设备key
        private string _deviceKey;

        // 设备密钥
        private string _deviceSecret;

        // clientId
        private string _clientId;

        [DataMember(Name = "deviceKey")]
        public string DeviceKey
        {
            get { return _deviceKey; }
            set { _deviceKey = value; }
        }
        [DataMember(Name = "deviceSecret")]
        public string DeviceSecret
        {
            get { return _deviceSecret; }
            set { _deviceSecret = value; }
        }
        [DataMember(Name = "clientId")]
        public string ClientId
        {
            get { return _clientId; }
            set { _clientId = value; }
        }
    }
}
