/*
 * Defines request data contracts: a base carrying a device identifier and a receive timestamp, and
 * a transaction-record query that adds a requested record count.
 */
using System;
using System.Runtime.Serialization;

namespace ELVENIX.Entity.EvtaZa
{
    /// <summary>
    /// 基类
    /// </summary>
    [Serializable]
    [DataContractAttribute]
    public class RequestBase
    {
        public RequestBase()
        {
            // Stamps local time when constructed; DataContractSerializer does not run constructors
            // when reading, so deserialized values come from the payload instead.
            ReceiveDatetime = DateTime.Now;
        }
        /// <summary>
        /// 硬件唯一表示ID
        /// </summary>
        [DataMember(Name = "DeviceID", IsRequired = false, EmitDefaultValue = true)]
        public string DeviceID { get; set; }

        /// <summary>
        /// 接收时间
        /// </summary>
        [DataMember(Name = "ReceiveDatetime", IsRequired = false, EmitDefaultValue = true)]
        public DateTime ReceiveDatetime { get; set; }
    }

    /// <summary>
    /// 交易记录请求
    /// </summary>
    [Serializable]
    [DataContractAttribute]
    public class RequestTransRecord : RequestBase
    {
        /// <summary>
        /// 查询笔数
        /// </summary>
        [DataMember(Name = "Number")]
        public int Number { get; set; }
    }
}
