    /*
     * Surfaces parking settings as properties that read and write straight through to matching
     * members of Params, keeping no state of their own. Text settings pass through unchanged,
     * while flags are stored in Params as "1" or "0" text and exposed as booleans.
     */
    using System.ComponentModel.DataAnnotations;

    namespace PELVOTO.Parameters
    {
        public partial class ParkParameters
        {
            [Display(Name = "计费类型")]
            public string ChargingType
            {
                get { return Params.ChargingType; }
                set { Params.ChargingType = value; }
            }


            [Display(Name = "车牌的前几位")] 
            public string ChargeingOverTime
            {
                get { return Params.ChargeingOverTime; }
                set { Params.ChargeingOverTime = value; }
            }


            [Display(Name = "赠送优惠券")] 
            public string DiscountType
            {
                get { return Params.DiscountType; }
                set { Params.DiscountType = value; }
            }


            [Display(Name = "商家")] 
            public string ElcBusinesss
            {
                get { return Params.ElcBusinesss; }
                set { Params.ElcBusinesss = value; }
            }


            /// <summary>
            /// The count stays text, so any string, empty or null included, is stored unchecked.
            /// </summary>
            [Display(Name = "VoucherCount")] 
            public string VoucherCount
            {
                get { return Params.VoucherCount; }
                set { Params.VoucherCount = value; }
            }

            [Display(Name = "识别到军牌车时自动开闸,且出口免停车费")] 
            public bool ArmyPlateFree
            {
                // Only the exact text "1" reads as true; null, "true" or anything else reads as
                // false.
                get { return Params.ArmyPlateFree == "1"; }
                // Setting writes only "1" or "0", so a get after a set returns the same value.
                set { Params.ArmyPlateFree = value ? "1" : "0"; }
            }

            [Display(Name = "识别到武警车时自动开闸,且出口免停车费")] 
            public bool WJPlateFree
            {
                get { return Params.WJPlateFree == "1"; }
                set { Params.WJPlateFree = value ? "1" : "0"; }
            }


            [Display(Name = "免费出场前需计算完费用")] 
            public bool CalcChargeAndFree
            {
                // Uses the same "1"/"0" encoding as the plate flags above.
                get { return Params.CalcChargeAndFree == "1"; }
                set { Params.CalcChargeAndFree = value ? "1" : "0"; }
            }
        }
}
