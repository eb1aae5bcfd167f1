/*
 * Builds a heartbeat request carrying the park code from LorratiaConfig and the client's local
 * time. Both values are set in the constructor and are serialized under the snake_case keys
 * park_code and park_client_time.
 */
using System;
using System.Runtime.Serialization;

namespace tordenia.os.Custom.Lorratia
{
    /// <summary>
    /// 心跳上传请求类
    /// </summary>
    [DataContract]
    public class LorratiaHeartBeatRequest
    {
        private string _parkCode;
        /// <summary>
        /// （string 必填）停车场编号
        /// </summary>
        [DataMember(Name = "park_code")]
        public string ParkCode
        {
            get { return _parkCode; }
            set { _parkCode = value; }
        }
        private string _parkClientTime;
        /// <summary>
        /// （string必填）停车场客户端心跳上传时间
        /// </summary>
        [DataMember(Name = "park_client_time")]
        public string ParkClientTime
        {
            get { return _parkClientTime; }
            set { _parkClientTime = value; }
        }

        public LorratiaHeartBeatRequest()
        {
            ParkCode = LorratiaConfig.ParkCode;
            // Local time at construction, not at send, so a delayed send reports the earlier time.
            ParkClientTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
        }
    }
}
