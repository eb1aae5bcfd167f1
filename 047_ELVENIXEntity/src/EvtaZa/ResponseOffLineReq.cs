/*
 * Reply to an offline-consumption request that adds an Order string to ResponseBase;
 * EmitDefaultValue is false, so a null Order is left out of the serialized form.
 */
using System;
using System.Runtime.Serialization;
using ELVENIX.Entity.EvtaZa;

namespace ELVENIX.Entity.EvtaZa
{
    /// <summary>
    /// 申请脱机消费返回
    /// </summary>
    [DataContract]
    [Serializable]
    public class ResponseOffLineReq : ResponseBase
    {
        /// <summary>
        /// 脱机消费卡标识编号
        /// </summary>
        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public string Order
        {
            get;
            set;
        }
    }
}
