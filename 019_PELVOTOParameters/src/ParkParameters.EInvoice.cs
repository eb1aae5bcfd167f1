/*
 * Presents park settings, held as string members of Params, as typed properties with display
 * labels. Boolean flags are stored as "1"/"0" text, and the other values pass through as raw
 * strings.
 */
namespace PELVOTO.Parameters
{
    using System.ComponentModel.DataAnnotations;

    public partial class ParkParameters
    {
        [Display(Name="双地感车道,仅IO2有车IO3无车时允许在无人值守终端上刷卡")]
        
        public bool IO2TurnOnIO3TurnOffReadIC
        {
            // Only the exact string "1" reads as true, so null, "0", "true" or any other text
            // reads as false.
            get { return Params.IO2TurnOnIO3TurnOffReadIC == "1"; }
            // Writes "1" or "0" so that the stored value reads back as the same flag through the
            // getter.
            set { Params.IO2TurnOnIO3TurnOffReadIC = value ? "1" : "0"; }
        }
        [Display(Name="启用分段计费")]
        
        public bool EnableSegmentFee
        {
            get { return Params.EnableSegmentFee == "1"; }
            set { Params.EnableSegmentFee = value ? "1" : "0"; }
        }
        [Display(Name="订单开发票有效时长")]
        
        public string EinvoiceExpirationData
        {
            // The string is passed through unchanged with no parsing or validation, so callers
            // must interpret its format and unit.
            get { return Params.EinvoiceExpirationData; }
            set { Params.EinvoiceExpirationData = value; }
        }
        [Display(Name="电子发票开票金额上限")]
        
        public string MaxEInvoinceOpenAmount
        {
            get { return Params.MaxEInvoinceOpenAmount; }
            set { Params.MaxEInvoinceOpenAmount = value; }
        }
        [Display(Name="合并开票的订单数量上限")]
        
        public string MaxOrderQtyInEveryEInvoince
        {
            get { return Params.MaxOrderQtyInEveryEInvoince; }
            set { Params.MaxOrderQtyInEveryEInvoince = value; }
        }
        [Display(Name="优惠额定值")]
        
        public string PreferentialRatings
        {
            get { return Params.PreferentialRatings; }
            set { Params.PreferentialRatings = value; }
        }

        [Display(Name = "商家打折次数（0为不限制）")]
        
        public string DiscountTimes
        {
            // The text is returned as stored; the label's rule that 0 means no limit is not
            // applied here.
            get { return Params.DiscountTimes; }
            set { Params.DiscountTimes = value; }
        }


        [Display(Name = "团体卡超过车位时可设置收费车型")]
        
        public bool OutnumberChargeCarType
        {
            get { return Params.OutnumberChargeCarType == "1"; }
            set { Params.OutnumberChargeCarType = value ? "1" : "0"; }
        }
    }
}
