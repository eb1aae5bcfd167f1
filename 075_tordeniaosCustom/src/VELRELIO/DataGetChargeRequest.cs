/*
 * Request body for a charge lookup by car park ID and plate number, both serialized as required
 * data members that are written even when they hold default values.
 */
using System;

namespace tordenia.os.Custom.VELRELIO
{
    /// <summary>
    /// 获取车费 请求
    /// </summary>
    [Serializable()]
    [System.Runtime.Serialization.DataContractAttribute()]
    public class DataGetChargeRequest : DataBody
    {
        /// <summary>
        /// Both fields start as empty strings, so an unset field serializes as "" instead of null.
        /// </summary>
        public DataGetChargeRequest()
        {
            this.parkId = "";
            this.plateId = "";
        }
        /// <summary>
        /// 车场ID
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true, EmitDefaultValue = true)]
        public string parkId { get; set; }
        /// <summary>
        /// 车牌号
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true, EmitDefaultValue = true)]
        public string plateId { get; set; }
    }

}
