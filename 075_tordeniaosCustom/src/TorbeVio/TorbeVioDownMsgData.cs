using System.Runtime.Serialization;

namespace tordenia.os.Custom.TorbeVio
{
    /// <summary>
    /// Downlink message; Code comes from the base class, and Value holds the command body.
    /// </summary>
    [DataContract]
    public class TorbeVioDownMsgData : TorbeVioMsgDataBase
    {
        [DataMember(Name = "value")]
        public TorbeVioDownMsgDataValue Value { get; set; }

        /// <summary>
        /// 缺省构造函数
        /// </summary>
        public TorbeVioDownMsgData() { }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="deviceId">设备ID</param>
        public TorbeVioDownMsgData(string deviceId) : base(deviceId) { }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="deviceId">设备ID</param>
        /// <param name="code">命令代码</param>
        /// <param name="value">消息体</param>
        public TorbeVioDownMsgData(string deviceId, string code,TorbeVioDownMsgDataValue value) : base(deviceId)
        {
            Code = code;
            Value = value;
        }
    }
}
