/*
 * Exposes six payment and exit settings as bool properties over string fields on Params, where "1"
 * means on and "0" means off.
 */
using System.ComponentModel.DataAnnotations;

namespace PELVOTO.Parameters
{
    public partial class ParkParameters
    {
        [Display(Name = "生成二维码供支付宝/微信扫码支付")]
        public bool AliPayQr
        {
            // Only the exact text "1" reads as true, so null, "0", " 1" or any other stored value
            // reads as false.
            get { return Params.AliPayQr == "1"; }
            // Writing false stores "0", so after a set the field holds one of the two canonical
            // values.
            set { Params.AliPayQr = value ? "1" : "0"; }
        }
        [Display(Name = "首段包含免费时长")]
        public bool FirstSpanIncludeFeeDuration
        {
            get { return Params.FirstSpanIncludeFeeDuration == "1"; }
            set { Params.FirstSpanIncludeFeeDuration = value ? "1" : "0"; }
        }
        [Display(Name = "启用扫支付宝/微信付款码")]
        public bool ScanAliPayPayQr
        {
            get { return Params.ScanAliPayPayQr == "1"; }
            set { Params.ScanAliPayPayQr = value ? "1" : "0"; }
        }
        [Display(Name = "启用先行后付")]
        public bool AfterPay
        {
            get { return Params.AfterPay == "1"; }
            set { Params.AfterPay = value ? "1" : "0"; }
        }
        [Display(Name = "启用无感支付")]
        public bool AliPayNoPsw
        {
            get { return Params.AliPayNoPsw == "1"; }
            set { Params.AliPayNoPsw = value ? "1" : "0"; }
        }
        [Display(Name = "出口为高峰模式时免费出场")]
        public bool PeakModelFree
        {
            // As with the other flags, a stored value such as "true" or "yes" reads as false.
            get { return Params.PeakModelFree == "1"; }
            set { Params.PeakModelFree = value ? "1" : "0"; }
        }
    }
}
