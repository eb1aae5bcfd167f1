/*
 * Defines the heartbeat request for one channel, serialized under the camelCase keys given by
 * DataMember. Construction stamps ChannelBeatTime with the local clock, and every other field
 * keeps its default until the caller fills it.
 */
using System;
using System.Runtime.Serialization;

namespace tordenia.os.Custom.Lordevel
{
    /// <summary>
    /// 停车综合推荐平台心跳上传请求类
    /// </summary>
    [DataContract]
    public class LordevelHeartBeatRequest
    {
        private string _channelNo;
        /// <summary>
        /// 通道编号Uniqed CTC通道唯一编号(杭州市平台系统内设备唯一ID)
        /// </summary>
        [DataMember(Name = "channelNo")]
        public string ChannelNo
        {
            get { return _channelNo; }
            set { _channelNo = value; }
        }
        private string _channelName;
        /// <summary>
        /// 通道名称
        /// </summary>
        [DataMember(Name = "channelName")]
        public string ChannelName
        {
            get { return _channelName; }
            set { _channelName = value; }
        }
        /// <summary>
        /// An unset value serializes as 0, which the documented codes read as an exit channel.
        /// </summary>
        private int _channelType;
        /// <summary>
        /// 通道类型0：出口 1：入口
        /// </summary>
        [DataMember(Name = "channelType")]
        public int ChannelType
        {
            get { return _channelType; }
            set { _channelType = value; }
        }
        /// <summary>
        /// An unset value serializes as 0, which the documented codes read as normal status, so a
        /// fault must be set explicitly.
        /// </summary>
        private int _channelStatus;
        /// <summary>
        /// 通道状态0：正常1：异常
        /// </summary>
        [DataMember(Name = "channelStatus")]
        public int ChannelStatus
        {
            get { return _channelStatus; }
            set { _channelStatus = value; }
        }
        private string _channelBeatTime;
        /// <summary>
        /// 通道设备心跳上传时间
        /// </summary>
        [DataMember(Name = "channelBeatTime")]
        public string ChannelBeatTime
        {
            get { return _channelBeatTime; }
            set { _channelBeatTime = value; }
        }

        public LordevelHeartBeatRequest()
        {
            // The time is fixed when the object is built, so a request sent later still reports
            // the build time; DataContractSerializer does not run this constructor when
            // deserializing.
            ChannelBeatTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
        }
    }
}
