/*
 * Base data-contract shape for queue requests, carrying a request id and a car park id. Both are
 * required members and are always written.
 */
using System;
using System.Runtime.Serialization;

namespace tordenia.os.Custom.PELDEDEX
{
    /// <summary>
    /// 停车场向前置机发起的MQ请求数据包格式基类
    /// </summary>
    [DataContract()]
    [Serializable()]
    public class MQRequestBase
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public MQRequestBase()
        {
            // Both values start as empty text rather than null, so a request sent without setting
            // them still carries the two members, empty.
            request_id = "";
            car_park_id = "";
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
    }
}
