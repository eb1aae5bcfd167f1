using System;
using System.Runtime.Serialization;

namespace PELVOTO.Entity
{
    /// <summary>
    /// 优惠券查询条件类
    /// </summary>
    [DataContractAttribute]
    public class Park_YC_DiscountQuery
    {
        /// <summary>
        /// 姓名
        /// </summary>
        [DataMember(Name = "Name")]
        public string Name { get; set; }


        /// <summary>
        /// 手机号
        /// </summary>
        [DataMember(Name = "Mobile")]
        public string Mobile { get; set; }
        /// <summary>
        /// 车牌
        /// </summary>
        [DataMember(Name = "LicensePlate")]
        public string LicensePlate { get; set; }


        /// <summary>
        /// 开始时间
        /// </summary>
        [DataMember(Name = "begin")]
        public DateTime? BeginDateTime { get; set; }

        /// <summary>
        /// 结束时间
        /// </summary>
        [DataMember(Name = "end")]
        public DateTime? EndDateTime { get; set; }
    }
}
