/*
 * Turns string settings held in Params into typed properties, each with a Display label. Every
 * bool reads true only when its stored text is exactly "1" and writes back "1" or "0", while
 * MinFeeAfterDiscount converts a decimal to and from text.
 */
using System.ComponentModel.DataAnnotations;
namespace PELVOTO.Parameters
{
    /// <summary>
    /// 停车场参数
    /// </summary>
    public partial class ParkParameters
    {

        [Display(Name = "单独计费区域单独显示")]
        public bool ParkChargeSeparateDisplay
        {
            get
            {
                // Any other stored text, such as null, "0" or "true", reads as false.
                return Params.ParkChargeSeparateDisplay == "1";
            }
            set { Params.ParkChargeSeparateDisplay = value?"1":"0"; }

        }

        [Display(Name = "启用消防火警联动")]
        public bool FireAlarm
        {
            get { return Params.FireAlarm == "1"; }
            set { Params.FireAlarm = value ? "1" : "0"; }
        }

        [Display(Name = "同步访客预约车至车位引导系统")]
        public bool SyncParkVisitingBookCar
        {
            get { return Params.SyncParkVisitingBookCar=="1"; }
            set { Params.SyncParkVisitingBookCar = value ? "1" : "0"; }
        }
        [Display(Name = "储值卡车使用专门的支付二维码")]
        public bool StoredSpecQR { 
            get { return Params.StoredSpecQR == "1"; }
            set { Params.StoredSpecQR = value ? "1" : "0"; }
        }
        [Display(Name = "从统计数据中查询")]
        public bool IsSearchFromTotal
        {
            get { return Params.IsSearchFromTotal == "1"; }
            set { Params.IsSearchFromTotal = value ? "1" : "0"; }
        }

        [Display(Name = "使用折扣后的最低缴费金额")]
        public decimal MinFeeAfterDiscount
        {
            // decimal.Parse throws on null or non-numeric text, and both it and ToString use the
            // current culture, so the stored form follows that culture's decimal separator.
            get { return decimal.Parse(Params.MinFeeAfterDiscount); }
            set { Params.MinFeeAfterDiscount = value.ToString(); }
        }
    }
}
