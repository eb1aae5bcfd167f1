/*
 * Each property maps a yes/no setting onto a text field of Params, storing "1" for true and "0"
 * for false, with a Display label for user-facing lists.
 */
using System.ComponentModel.DataAnnotations;
using TordeNia.Common;
namespace PELVOTO.Parameters
{
    public partial class ParkParameters
    {
        /// <summary>
        /// The getter is true only for exactly "1"; null, "0" or any other text reads as false.
        /// </summary>
        [Display(Name = "临时车牌不允许重复入场")]
        public  bool TempPlateNotRein { get { return Params.TempPlateNotRein == "1"; } set { Params.TempPlateNotRein = value ? "1" : "0"; } }

        [Display(Name = "自动清理30天前场内临时车辆")]
        public  bool AutoClearInData { get { return Params.AutoClearInData == "1"; } set { Params.AutoClearInData = value ? "1" : "0"; } }

        [Display(Name = "工作站电脑需播放语音")]
        public  bool WorkstationPlaySound { get { return Params.WorkstationPlaySound == "1"; } set { Params.WorkstationPlaySound = value ? "1" : "0"; } }

        [Display(Name = "已开过闸出场的车不允许再次扫码出场")]
        public  bool NotQrReout { get { return Params.NotQrReout == "1"; } set { Params.NotQrReout = value ? "1" : "0"; } }

        [Display(Name = "月卡发行时可指定必停区域")]
        public  bool BTArea { get { return Params.BTArea == "1"; } set { Params.BTArea = value ? "1" : "0"; } }

        /// <summary>
        /// Every get and set goes straight to Params with no local copy, so a change shows at once
        /// through both views.
        /// </summary>
        [Display(Name = "车牌折扣设置使用时间段免费")]
        public  bool DiscountUseFreeTime { get { return Params.DiscountUseFreeTime == "1"; } set { Params.DiscountUseFreeTime = value ? "1" : "0"; } }

    }
}
