/*
 * Exposes stored text settings for 24-hour repeat-entry charging and team-vehicle charging as
 * typed properties. Each getter reads, and each setter writes, the matching string field on
 * Params.
 */
using System.ComponentModel.DataAnnotations;

namespace PELVOTO.Parameters
{
    /// <summary>
    /// 综合管理系统参数类
    /// </summary>
    public partial class ParkParameters
    {
        /// <summary>
        /// Flags are stored as "1" or "0"; any stored value other than exactly "1" reads as false.
        /// </summary>
        [Display(Name = "24小时多次进出最高收费对各车型单独设置")]
        public bool EachVehicleModelSet24H
        { get { return Params.EachVehicleModelSet24H == "1"; } set { Params.EachVehicleModelSet24H = value ? "1" : "0"; } }

        [Display(Name = "临时车24小时内多次进出的免费时长合计超过计费车型的免费时长后按递增计费")]
        public bool FreeTime24H
        { get { return Params.FreeTime24H == "1"; } set { Params.FreeTime24H = value ? "1" : "0"; } }
        
        [Display(Name = "团体卡车出厂时计算重叠部分费用")]
        public bool TeamChargeOnExit
        { get { return Params.TeamChargeOnExit == "1"; } set { Params.TeamChargeOnExit = value ? "1" : "0"; } }

        /// <summary>
        /// Numeric codes round-trip through text, so 5 is stored as "5". A stored value that is
        /// empty or not an integer makes the getter throw from int.Parse.
        /// </summary>
        [Display(Name = "团体车超过车位时的收费类型")]
        public int TeamTariff
        { get { return int.Parse(Params.TeamTariff); } set { Params.TeamTariff = value.ToString(); } }

        [Display(Name = "未在必停区域停放的收费车型")]
        public int NotParkingAreaVelicleType
        { get { return int.Parse(Params.NotParkingAreaVelicleType); } set { Params.NotParkingAreaVelicleType = value.ToString(); } }
        
        [Display(Name = "双地感车道当IO2有车IO3无车时,扫码入场使用XX计费")]
        public int IO2TurnOnIO3TurnOffChargeType
        { get { return int.Parse(Params.IO2TurnOnIO3TurnOffChargeType); } set { Params.IO2TurnOnIO3TurnOffChargeType = value.ToString(); } }
    }
}
