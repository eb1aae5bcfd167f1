/*
 * Extends UmsSzNoPswPayResponseBase for the plate-query reply with TRANS_ID "40802", an integer
 * Status and the exit time. The exit time is held in the property OutTime but serialized under the
 * name ExitTime.
 */
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace tordenia.UmsService.UmsSz
{
    /// <summary>
    /// 苏州银行静默支付-车牌查询应答实体
    /// </summary>
    [DataContract]
    public class UmsSzNoPswPayCarQueryResponse : UmsSzNoPswPayResponseBase
    {
        public const string TRANS_ID = "40802";

        /// <summary>
        /// 车辆状态，0-车辆已出，无需支付，1-车辆在场
        /// </summary>
        [DataMember(Name = "Status")]
        public int Status { get; set; }

        /// <summary>
        /// 出场时间
        /// </summary>
        [DataMember(Name = "ExitTime")]
        public string OutTime { get; set; }
    }
}
