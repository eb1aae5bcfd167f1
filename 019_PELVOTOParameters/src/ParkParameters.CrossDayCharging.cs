using System.ComponentModel.DataAnnotations;
namespace PELVOTO.Parameters
{
    public partial class ParkParameters
    {
        /// <summary>
        /// 跨天收费方式
        /// </summary>
        [Display(Name = "跨天收费方式")]
        public int FeeCrossDaysComputeMode { get { return int.Parse(Params.FeeCrossDaysComputeMode); } set { Params.FeeCrossDaysComputeMode = value.ToString(); } }
        
        /// <summary>
        /// 优惠券每小时抵扣金额
        /// </summary>
        [Display(Name = "优惠券每小时抵扣金额")]
        public decimal CouponDiscountPerHour { get { return decimal.Parse(Params.CouponDiscountPerHour); } set { Params.CouponDiscountPerHour = value.ToString(); } }
        
        /// <summary>
        /// 是否远程计费:[0-本地计费][1-远程计费]--停车场本地计费OR服务器远程计费
        /// </summary>
        [Display(Name = "是否远程计费")]
        public bool IsRemoteCharge { get { return Params.IsRemoteCharge == "1"; } set { Params.IsRemoteCharge = value ? "1" : "0"; } }
        
        /// <summary>
        /// 跨时段收费时以入场时段为准[0-否][1-是]
        /// </summary>
        [Display(Name = "跨段收费时以入场时段为准")]
        public bool ChargeByInParkPeriod { get { return Params.ChargeByInParkPeriod == "1"; } set { Params.ChargeByInParkPeriod = value ? "1" : "0"; } }
        
        /// <summary>
        /// 平时假日跨时段时从零点开始分开计费[0-否][1-是]
        /// </summary>
        [Display(Name = "平时假日跨段时从零点开始分开计费")]
        public bool OverHolidayRestart { get { return Params.OverHolidayRestart == "1"; } set { Params.OverHolidayRestart = value ? "1" : "0"; } }
        
        /// <summary>
        /// 每天最高收费后处理模式
        /// </summary>
        [Display(Name = "每日最高收费处理方式")]
        public int MaxChargeMode { get { return int.Parse(Params.MaxChargeMode); } set { Params.MaxChargeMode = value.ToString(); } }
    }
}
