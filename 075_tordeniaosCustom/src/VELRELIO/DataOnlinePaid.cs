/*
 * Holds the body of an online-payment notice as a serializable data contract derived from
 * DataBody. Every member is marked IsRequired with EmitDefaultValue true, so each key is written
 * even when it is null or empty.
 */
using tordenia.os.Util;
using System;

namespace tordenia.os.Custom.VELRELIO
{
    [Serializable]
    [System.Runtime.Serialization.DataContract()]
    public class DataOnlinePaid : DataBody
    {
        /// <summary>
        /// Sets four of the members to empty strings, but plateId keeps its null default.
        /// DataContractSerializer does not run constructors when it deserializes, so these empty
        /// defaults apply only to instances built in code.
        /// </summary>
        public DataOnlinePaid()
        {
            this.parkId = "";
            this.recordId = "";
            this.orderId = "";
            this.outDeadline = "";
        }

        /// <summary>
        /// 停车场id
        /// </summary>
        [System.Runtime.Serialization.DataMember(IsRequired = true, EmitDefaultValue = true)]
        public string parkId { get; set; }

        /// <summary>
        /// 车牌号
        /// </summary>
        [System.Runtime.Serialization.DataMember(IsRequired = true, EmitDefaultValue = true)]
        public string plateId { get; set; }

        /// <summary>
        /// 停车记录流水号
        /// </summary>
        [System.Runtime.Serialization.DataMember(IsRequired = true, EmitDefaultValue = true)]
        public string recordId { get; set; }

        /// <summary>
        /// 缴费流水号
        /// </summary>
        [System.Runtime.Serialization.DataMember(IsRequired = true, EmitDefaultValue = true)]
        public string orderId { get; set; }

        /// <summary>
        /// 离场剩余时间(秒)    0为不显示
        /// </summary>
        [System.Runtime.Serialization.DataMember(IsRequired = true, EmitDefaultValue = true)]
        public string outDeadline { get; set; }
    }
}
