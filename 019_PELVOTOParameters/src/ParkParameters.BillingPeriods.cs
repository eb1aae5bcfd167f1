/*
 * Presents billing settings as typed properties backed by string fields in Params, which stays the
 * only store, so every read reflects its current value. Only "1" reads as true, and writes store
 * "1" or "0".
 */
using System.ComponentModel.DataAnnotations;

namespace PELVOTO.Parameters
{
    public partial class ParkParameters
    {
        [Display(Name = "收费为0无语音提示")]
        public bool ZeroNoSound { get => Params.ZeroNoSound == "1"; set => Params.ZeroNoSound = value ? "1" : "0"; }


        [Display(Name = "进单独计费区域全按该区域计费")]
        public bool SubAreaAll { get => Params.SubAreaAll == "1"; set => Params.SubAreaAll = value ? "1" : "0"; }

        [Display(Name = "跨天重新计费")]
        public bool OverDay { get => Params.OverDay == "1"; set => Params.OverDay = value ? "1" : "0"; }

        [Display(Name = "跨时段重新计费")]
        public bool OverPeriod { get => Params.OverPeriod == "1"; set => Params.OverPeriod = value ? "1" : "0"; }

        [Display(Name = "抵扣后结余继续有效")]
        public bool DeductedValid { get => Params.DeductedValid == "1"; set => Params.DeductedValid = value ? "1" : "0"; }

        /// <summary>
        /// The getter parses the stored string on every read, so an empty or non-numeric value
        /// throws instead of yielding a default.
        /// </summary>
        [Display(Name = "消费机通讯模式")]
        public int TollCOMType { get => int.Parse(Params.TollCOMType); set => Params.TollCOMType = value.ToString(); }
    }
}
