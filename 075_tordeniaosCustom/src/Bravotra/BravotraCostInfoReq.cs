using System.Collections.Generic;

namespace tordenia.os.Custom.Bravotra
{
    /// <summary>
    /// 应收费用服务入参
    /// </summary>
    public class BravotraCostInfoReq
    {
        /// <summary>
        /// 厂商编码，固定编码10。
        /// </summary>
        public string factoryCode { get; set; }

        /// <summary>
        /// 计费车牌为黑名单布控结果中的车牌，可能与出口通行车辆车牌不一致，当车牌为#时需要特殊处理
        /// </summary>
        public string plateNo { get; set; }

        /// <summary>
        /// 车辆自带唯一识别码。 
        /// 计费规则可以设置该车辆自带识别码计费。
        /// 车辆自带识别码，比如车载电子标签、去绝对值取值的ETC号等
        /// </summary>
        public string userUniqCode { get; set; }

        /// <summary>
        /// 出口编号
        /// </summary>
        public string laneCode { get; set; }

        /// <summary>
        /// 优惠劵列表（入参，优惠券实际使用情况）
        /// </summary>
        public List<BravotraCoupon> couponList { get; set; }
    }
}
