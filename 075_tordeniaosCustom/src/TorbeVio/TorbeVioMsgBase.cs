/*
 * Common header for TorbeVio messages, built on ResultData. The constructor fixes the protocol
 * version at "2.0", takes the vendor code from TorbeVioConfig and stamps the current time in
 * milliseconds. FlowDirection, ControlType, MessageType and Sequence are left for callers or
 * subclasses to fill; TorbeVioUpMsg assigns Sequence, for example. Every field is a string, so
 * numeric codes such as a flow direction of 1 travel as the text "1".
 */
using tordenia.os.Util;
using System;
using System.Runtime.Serialization;

namespace tordenia.os.Custom.TorbeVio
{
    [DataContract]
    public class TorbeVioMsgBase : ResultData
    {
        private string _version;
        /// <summary>
        /// 协议版本号
        /// 该字段用于指示当前信息内容文档的版本，
        /// 用于文档后续的升级区分
        /// </summary>
        [DataMember(Name = "version")]
        public string Version
        {
            get { return _version; }
            set { _version = value; }
        }

        private string _flowDirection;
        /// <summary>
        /// 设备数据流向：1-上行，2-下行
        /// </summary>
        [DataMember(Name = "flowDirection")]
        public string FlowDirection
        {
            get { return _flowDirection; }
            set { _flowDirection = value; }
        }

        private string _controlType;
        /// <summary>
        /// 1-命令，2-请求，3-响应命令，4-响应请求
        /// </summary>
        [DataMember(Name = "controlType")]
        public string ControlType
        {
            get { return _controlType; }
            set { _controlType = value; }
        }

        private string _messageType;
        /// <summary>
        /// 信息类型标示：
        /// 1-控制设备命令，2-查询设备信息，3-数据采集
        /// 5-实时上传
        /// </summary>
        [DataMember(Name = "messageType")]
        public string MessageType
        {
            get { return _messageType; }
            set { _messageType = value; }
        }

        private string _vendor;
        /// <summary>
        /// 停车场厂家编码
        /// “XA” 代表西安，“A”代表厂家编号。如：
        /// XA001，XA002
        /// </summary>
        [DataMember(Name = "vendor")]
        public string Vendor
        {
            get { return _vendor; }
            set { _vendor = value; }
        }

        private string _sequence;
        /// <summary>
        /// 信息流水号
        /// 每条信息流水号不能相同（最好用时间戳）
        /// </summary>
        [DataMember(Name = "sequence")]
        public string Sequence
        {
            get { return _sequence; }
            set { _sequence = value; }
        }

        private string _timestamp;

        /// <summary>
        /// 发送当前信息的时间戳，13位长度的字符串， 1970年至今的时间距离
        /// </summary>
        [DataMember(Name = "timestamp")]
        public string Timestamp
        {
            get { return _timestamp; }
            set { _timestamp = value; }
        }

        public TorbeVioMsgBase()
            : base()
        {
            // Every instance starts at version "2.0" unless a caller overwrites it after
            // construction.
            Version = "2.0";
            Vendor = TorbeVioConfig.VendorCode;
            // The timestamp is taken when the object is created, not when it is sent. A message
            // built now and posted later carries the earlier time.
            Timestamp = DateUtil.CreateTimestampMs().ToString();
        }
    }
}
