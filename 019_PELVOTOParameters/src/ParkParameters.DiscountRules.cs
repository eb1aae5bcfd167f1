/*
 * Presents switches for entrance charging, discount barcode printing, discount use and validity
 * limits, and group-card car types as booleans over string flags stored on Params. Each property
 * reads and writes its same-named Params field, and its Display attribute gives its display name.
 */
using System.ComponentModel.DataAnnotations;
using TordeNia.Common;

namespace PELVOTO.Parameters
{
    public partial class ParkParameters 
    {
        [Display(Name = "入场收费")]
        public bool EntranceCharge {get=>Params.EntranceCharge == "1";set=>Params.EntranceCharge=value?"1":"0"; }
        [Display(Name = "启用系统打印优惠券条码")] 
        public bool SysPrintDiscountBarcode { get => Params.SysPrintDiscountBarcode == "1"; set => Params.SysPrintDiscountBarcode = value ? "1" : "0"; }
        [Display(Name = "同一折扣类型只能用一次")] 
        public bool SamDiscountUseOnce { get => Params.SamDiscountUseOnce=="1"; set => Params.SamDiscountUseOnce=value?"1":"0"; }
        [Display(Name = "只允许对当天入场的车辆发放优惠")] 
        public bool OnlyDiscountForCarOnEnterDay { get => Params.OnlyDiscountForCarOnEnterDay=="1"; set => Params.OnlyDiscountForCarOnEnterDay=value?"1":"0"; }
        [Display(Name = "优惠只有发放当天生效")] 
        public bool IsValidForDiscountOnIssueDay { get => Params.IsValidForDiscountOnIssueDay=="1"; set => Params.IsValidForDiscountOnIssueDay=value?"1":"0"; }
        /// <summary>
        /// Uses the same "1"/"0" mapping as the properties above.
        /// </summary>
        [Display(Name = "团体卡未超过车位时可设置收费车型")]
        public bool NormalChargeCarType { get => Params.NormalChargeCarType=="1"; set => Params.NormalChargeCarType=value?"1":"0"; }
    }
}
