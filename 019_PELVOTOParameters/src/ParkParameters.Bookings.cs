/*
 * Exposes six parking booking, charging and prompt switches as bool properties over string fields
 * of Params, where "1" means on and "0" means off. Each getter returns true only when its stored
 * string is exactly "1", so "0", null, empty or any other text reads as false. Setters write back
 * only "1" or "0".
 */
using TordeNia.Common;
using System.ComponentModel.DataAnnotations;

namespace PELVOTO.Parameters
{
    public partial class ParkParameters
    {
        /// <summary>
        /// 需要检测地感
        /// </summary>
        [Display(Name = "扫码出入场时需检测地感")]
        public bool QrInoutNeedDetector
        {
            // The comparison is exact and case-sensitive, so " 1" or "true" reads as false.
            get { return Params.QrInoutNeedDetector == "1"; }
            set { Params.QrInoutNeedDetector = value ? "1" : "0"; }
        }

        /// <summary>
        /// 启用车辆预约控制器
        /// </summary>
        [Display(Name = "车辆预约时需指定入场车道")]
        public bool UseBookingController
        {
            get { return Params.UseBookingController == "1"; }
            set { Params.UseBookingController = value ? "1" : "0"; }
        }

        /// <summary>
        /// 启用车辆预约控制器出口
        /// </summary>
        [Display(Name = "车辆预约时需指定出场车道")]
        public bool UseBookingControllerOut
        {
            // Entry-lane and exit-lane booking checks are stored in separate fields; setting one
            // leaves the other unchanged.
            get { return Params.UseBookingControllerOut == "1"; }
            set { Params.UseBookingControllerOut = value ? "1" : "0"; }
        }

        /// <summary>
        /// 预约车预约时间段内停车免费
        /// </summary>
        [Display(Name = "预约车预约时间段内停车免费")]
        public bool ReservationFree
        {
            get { return Params.ReservationFree == "1"; }
            set { Params.ReservationFree = value ? "1" : "0"; }
        }

        /// <summary>
        /// 启用按时段入场收费
        /// </summary>
        [Display(Name = "启用按时段入场收费")]
        public bool EntryCharge
        {
            get { return Params.EntryCharge == "1"; }
            set { Params.EntryCharge = value ? "1" : "0"; }
        }

        /// <summary>
        /// 月卡车辆不提示有效期
        /// </summary>
        [Display(Name = "月卡车辆不提示有效期")]
        public bool MonthlyCardNotPlay
        {
            get { return Params.MonthlyCardNotPlay == "1"; }
            // Assigning false stores "0", so an empty or unknown stored value becomes "0".
            set { Params.MonthlyCardNotPlay = value ? "1" : "0"; }
        }
    }
}
