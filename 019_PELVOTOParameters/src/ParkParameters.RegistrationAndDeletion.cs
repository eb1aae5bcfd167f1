/*
 * Exposes a set of yes/no park settings as Boolean properties, each stored as a "1"/"0" string
 * flag on the shared Params object. Every getter and setter maps one property to the Params member
 * of the same name, so reads and writes pass straight through with no caching.
 */
using System;
using System.Xml.Serialization;
using System.ComponentModel.DataAnnotations;

namespace PELVOTO.Parameters
{
    /// <summary>
    /// 停车场参数设置
    /// </summary>
    public partial class ParkParameters
    {
        /// <summary>
        /// The Display names supply the label shown for each switch.
        /// </summary>
        [Display(Name = "临时车需登记才能入场")]
        public Boolean TempVehiclesNeedregisteredToIn
        {
            get
            {
                // Only the exact string "1" reads as true; "0", null, empty or any other stored
                // text reads as false.
                return Params.TempVehiclesNeedregisteredToIn == "1";
            }
            set
            {
                // Writes store only "1" or "0", so reading then writing back turns any other
                // stored text into "0".
                Params.TempVehiclesNeedregisteredToIn = value ? "1" : "0";
            }
        }
        [Display(Name = "团体车位未满,所经过区域车位已满时,可入经过区域")]
        public Boolean MonthlyCardCanInPassingArea
        {
            get
            {
                return Params.MonthlyCardCanInPassingArea == "1";
            }
            set
            {
                Params.MonthlyCardCanInPassingArea = value ? "1" : "0";
            }
        }
        [Display(Name = "启用逃费追缴")]
        public Boolean UseDodgingTollRecovery
        {
            get
            {
                return Params.UseDodgingTollRecovery == "1";
            }
            set
            {
                Params.UseDodgingTollRecovery = value ? "1" : "0";
            }
        }
        [Display(Name = "车辆入场启用AB标记")]
        public Boolean EnabledABMark
        {
            get
            {
                return Params.EnabledABMark == "1";
            }
            set
            {
                Params.EnabledABMark = value ? "1" : "0";
            }
        }
        /// <summary>
        /// Each flag is stored on its own; no check here stops this flag and ForbidDelUserCardCar
        /// from both being set.
        /// </summary>
        [Display(Name = "删除销卡人员（并删除对应卡）")]
        public Boolean DelUserDelClearCard
        {
            get
            {
                return Params.DelUserDelClearCard == "1";
            }
            set
            {
                Params.DelUserDelClearCard = value ? "1" : "0";
            }
        }
        [Display(Name = "不允许删除人员卡片及车辆信息")]
        public Boolean ForbidDelUserCardCar
        {
            get
            {
                return Params.ForbidDelUserCardCar == "1";
            }
            set
            {
                Params.ForbidDelUserCardCar = value ? "1" : "0";
            }
        }
    }
}
