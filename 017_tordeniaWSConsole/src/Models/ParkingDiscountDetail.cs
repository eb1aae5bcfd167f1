using System;

namespace tordenia.WSConsole.Models
{
    /// <summary>
    /// 停车优惠明细
    /// </summary>
    public class ParkingDiscountDetail
    {
        /// <summary>
        /// 平台优惠券唯一标识
        /// </summary>
        public string couponId { get; set; }

        /// <summary>
        /// 优先级（数值越小，优先级越高）
        /// </summary>
        public long priority { get; set; }

        /// <summary>
        /// 优惠券发行来源(0:车场生成,1:第三方平台生成,2:平台生成)
        /// </summary>
        public long issuerType { get; set; }
        /// <summary>
        /// 发行人（如果优惠券由车场生成，此字段表示车场ID;如果优惠券由第三方平台生成，此字段表示该平台的合作方ID;如果优惠券由平台生成，此字段表示平台的商户ID）
        /// </summary>
        public string issueId { get; set; }

        /// <summary>
        /// 优惠券类型(0:时间优惠,1:金额优惠)
        /// </summary>
        public long discountType { get; set; }

        /// <summary>
        /// 优惠券计算方式(0:按比例计算,1:按数值计算)
        /// </summary>
        public long calculateType { get; set; }

        /// <summary>
        /// 优惠值（如果优惠类型是时间优惠，则此字段表示分钟数;如果优惠类型是金额优惠，则此字段表示金额;如果优惠券计算方式按比例计算，则此字段表示比例数）
        /// </summary>

        public long discountValue { get; set; }

        /// <summary>
        /// 优惠券有效期开始时间
        /// </summary>
        public DateTime startTime { get; set; }

        /// <summary>
        /// 优惠券有效期结束时间
        /// </summary>
        public DateTime endTime { get; set; }

        /// <summary>
        /// 优惠券是否可使用(true:可以使用,false:不可用)
        /// </summary>
        public bool canUse { get; set; }

        /// <summary>
        /// 不可用原因
        /// </summary>
        public string reason { get; set; }

        /// <summary>
        /// 可使用的车辆停靠车场代码
        /// </summary>
        public long parkId { get; set; }
    }
}
