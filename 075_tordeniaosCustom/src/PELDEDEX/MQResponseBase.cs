/*
 * Defines the data-contract answers sent back over the message queue. MQResponseBase carries
 * request_id and car_park_id, which tie an answer to its request, plus a response code and
 * message; all four are required and always written. response_time is optional and left out while
 * null. MQResponseChannelSync adds a list of MQChannelData entries as response_data.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace tordenia.os.Custom.PELDEDEX
{
    /// <summary>
    /// 停车场向前置机发起的MQ响应数据包格式基类
    /// </summary>
    [DataContract()]
    [Serializable()]
    public class MQResponseBase
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public MQResponseBase()
        {
            // A new response starts with code "0" and empty texts. DataContractSerializer does not
            // run this constructor when it reads a message, so incoming values come only from the
            // payload, and a missing required member throws.
            response_code = "0";
            response_msg = "";
            car_park_id = "";
            request_id = "";
        }

        /// <summary>
        /// 请求ID
        /// </summary>
        [DataMember(IsRequired = true, EmitDefaultValue = true)]
        public string request_id
        {
            get;
            set;
        }
        /// <summary>
        /// 停车场ID
        /// </summary>
        [DataMember(IsRequired = true, EmitDefaultValue = true)]
        public string car_park_id
        {
            get;
            set;
        }

        /// <summary>
        /// 接口响应码
        /// </summary>
        [DataMember(IsRequired = true, EmitDefaultValue = true)]
        public string response_code
        {
            get;
            set;
        }

        /// <summary>
        /// 接口响应信息
        /// </summary>
        [DataMember(IsRequired = true, EmitDefaultValue = true)]
        public string response_msg
        {
            get;
            set;
        }

        /// <summary>
        /// 响应时间
        /// </summary>
        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public string response_time
        {
            // No constructor here sets it, so the element is omitted unless a caller assigns a
            // value.
            get;
            set;
        }

    }

    /// <summary>
    /// 获取通道变化信息响应
    /// </summary>
    [DataContract()]
    [Serializable()]
    public class MQResponseChannelSync : MQResponseBase
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public MQResponseChannelSync()
        {
            response_code = "0";
            response_msg = "";
            car_park_id = "";
            request_id = "";
            // response_data starts null and, with EmitDefaultValue = false, is omitted until a
            // list is assigned. An empty list is still written, because only null is the default.
            response_data = null;
        }

        /// <summary>
        /// 通道信息列表
        /// </summary>
        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public List<MQChannelData> response_data
        {
            get;
            set;
        }
    }

}
