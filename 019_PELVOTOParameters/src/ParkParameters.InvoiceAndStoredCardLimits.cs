/*
 * Exposes six park settings as bool properties over string fields on Params, so callers and
 * Display-labelled forms work with true/false while the stored form stays a "1"/"0" flag.
 */
using System.ComponentModel.DataAnnotations;

namespace PELVOTO.Parameters
{
    public partial class ParkParameters
    {
        [Display(Name = "仅开当月发票")]
        public bool InvoiceOnlyForCurrentMonth
        {
            // Only the exact string "1" reads as true; null, "0", "true", " 1" or any other text
            // reads as false, so an unset field counts as off.
            get { return Params.InvoiceOnlyForCurrentMonth == "1"; }
            // The setter writes only "1" or "0", so reading right after a set returns the value
            // that was set.
            set { Params.InvoiceOnlyForCurrentMonth = value ? "1" : "0"; }
        }

        [Display(Name = "第二段含固定收费则收首段")]
        public bool SecondFixFstSectCharge
        {
            get { return Params.SecondFixFstSectCharge == "1"; }
            set { Params.SecondFixFstSectCharge = value ? "1" : "0"; }
        }

        [Display(Name = "城市中心专用")]
        public bool TorviLinCSZX
        {
            get { return Params.TorviLinCSZX == "1"; }
            set { Params.TorviLinCSZX = value ? "1" : "0"; }
        }

        [Display(Name = "无人值守终端上刷卡时需检查地感")]
        public bool CheckReadIC
        {
            get { return Params.CheckReadIC == "1"; }
            set { Params.CheckReadIC = value ? "1" : "0"; }
        }

        [Display(Name = "启用储值卡车每月最高收费限制")]
        public bool StoredCardDeductionLimit
        {
            // The same mapping holds for each property here: a stored "Y" reads as false, and
            // setting false replaces it with "0".
            get { return Params.StoredCardDeductionLimit == "1"; }
            set { Params.StoredCardDeductionLimit = value ? "1" : "0"; }
        }
        
        [Display(Name = "储值卡余额不足时可先用余额支付部分费用")]
        public bool StoredCardPayPartialFees
        {
            get { return Params.StoredCardPayPartialFees == "1"; }
            set { Params.StoredCardPayPartialFees = value ? "1" : "0"; }
        }
    }
}
