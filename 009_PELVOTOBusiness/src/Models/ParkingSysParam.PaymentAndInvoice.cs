using TordeNia.Common;
using System.ComponentModel.DataAnnotations;
using PELVOTO.BLL;
namespace PELVOTO.Business.Models
{
    public partial class ParkingSysParam : ParamsBase
    {
        /// <summary>
        /// 第二段含固定收费则收首段
        /// </summary>
        [Display(Name = "第二段含固定收费则收首段")]
        public bool SecondFixFstSectCharge { get { return this.SysParams.SecondFixFstSectCharge == "1"; } set { this.SysParams.SecondFixFstSectCharge = value ? "1" : "0"; } }
        /// <summary>
        /// 连续入场标记为A的车辆数量
        /// </summary>
        [Display(Name = "连续入场标记为A的车辆数量")]
        public string SpaceA { get { return this.SysParams.SpaceA; } set { this.SysParams.SpaceA = value; } }
        /// <summary>
        /// 连续入场标记为B的车辆数量
        /// </summary>
        [Display(Name = "连续入场标记为B的车辆数量")]
        public string SpaceB { get { return this.SysParams.SpaceB; } set { this.SysParams.SpaceB = value; } }
        /// <summary>
        /// 电子发票开票有效期
        /// </summary>
        [Display(Name = "电子发票的开票有效期")]
        public string EinvoiceExpirationData { get { return this.SysParams.EinvoiceExpirationData; } set { this.SysParams.EinvoiceExpirationData = value; } }
        /// <summary>
        /// 电子发票开票金额上限
        /// </summary>
        [Display(Name = "电子发票开票金额上限")]
        public string MaxEInvoinceOpenAmount { get { return this.SysParams.MaxEInvoinceOpenAmount; } set { this.SysParams.MaxEInvoinceOpenAmount = value; } }
        /// <summary>
        /// 合并开票的订单数量上限
        /// </summary>
        [Display(Name = "合并开票的订单数量上限")]
        public string MaxOrderQtyInEveryEInvoince { get { return this.SysParams.MaxOrderQtyInEveryEInvoince; } set { this.SysParams.MaxOrderQtyInEveryEInvoince = value; } }
        /// <summary>
        /// 优惠券额定值
        /// </summary>
        [Display(Name = "优惠券额定值")]
        public string PreferentialRatings { get { return this.SysParams.PreferentialRatings; } set { this.SysParams.PreferentialRatings = value; } }
        /// <summary>
        /// 商家打折次数
        /// </summary>
        [Display(Name = "商家打折次数（0为不限制）")]
        public string DiscountTimes { get { return this.SysParams.DiscountTimes; } set { this.SysParams.DiscountTimes = value; } }

        /// <summary>
        /// 是否启用无感支付
        /// </summary>
        [Display(Name = "启用无感支付")]
        public bool AliPayNoPsw { get { return this.SysParams.AliPayNoPsw == "1"; } set { this.SysParams.AliPayNoPsw = value ? "1" : "0"; } }
    }
}
