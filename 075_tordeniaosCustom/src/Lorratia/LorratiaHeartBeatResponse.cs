/*
 * Heartbeat reply carrying string Code and Data values, serialized under the capitalized names
 * "Code" and "Data".
 */
using System.Runtime.Serialization;

namespace tordenia.os.Custom.Lorratia
{
    /// <summary>
    /// 福清市定制的心跳返回
    /// </summary>
    [DataContract]
    public class LorratiaHeartBeatResponse
    {
        private string _code;
        private string _data;
        /// <summary>
        /// 返回码（string）
        /// </summary>
        [DataMember(Name = "Code")]
        public string Code
        {
            get { return _code; }
            set { _code = value; }
        }
        /// <summary>
        /// 返回数据（string）
        /// </summary>
        [DataMember(Name = "Data")]
        public string Data
        {
            get { return _data; }
            set { _data = value; }
        }

        /// <summary>
        /// The only declared constructor, so code that creates one must supply both values, which
        /// are assigned through the properties.
        /// </summary>
        public LorratiaHeartBeatResponse(string code, string data)
        {
            Code = code;
            Data = data;
        }
    }
}
