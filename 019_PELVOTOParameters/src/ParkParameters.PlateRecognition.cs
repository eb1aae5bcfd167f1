/*
 * Exposes six stored switches as bool properties, each backed by a string field on Params that
 * holds "1" for true and "0" for false. A getter returns true only when its stored text is exactly
 * "1", so null, "0" or any other text reads as false. A setter always writes "1" or "0". The
 * Display attributes supply the label text a form or property grid can show.
 */
using System.ComponentModel.DataAnnotations;

namespace PELVOTO.Parameters
{
    public partial class ParkParameters
    {
#pragma warning disable 1591
        [Display(Name = "LED不显示首汉字")]
        public bool DisableChinese
        {
            get
            {
                return Params.DisableChinese == "1";
            }
            set
            {
                // Reading an unexpected stored value such as "yes" gives false, and writing that
                // back replaces it with "0".
                Params.DisableChinese = value ? "1" : "0";
            }
        }

        [Display(Name = "忽略空车牌")]
        public bool DisableShowForm
        {
            get
            {
                return Params.DisableShowForm == "1";
            }
            set
            {
                Params.DisableShowForm = value ? "1" : "0";
            }
        }

        [Display(Name = "车牌为空时重新识别一次")]
        public bool NullRecognize
        {
            get
            {
                return Params.NullRecognize == "1";
            }
            set
            {
                Params.NullRecognize = value ? "1" : "0";
            }
        }

        [Display(Name = "往控制机发送车牌号")]
        public bool SendPlate
        {
            get
            {
                return Params.SendPlate == "1";
            }
            set
            {
                Params.SendPlate = value ? "1" : "0";
            }
        }

        [Display(Name = "免费出口直接开闸")]
        public bool AlwaysOpen
        {
            get
            {
                return Params.AlwaysOpen == "1";
            }
            set
            {
                Params.AlwaysOpen = value ? "1" : "0";
            }
        }

        [Display(Name = "不限制交班次数")]
        public bool IOShiftUnlimit
        {
            get
            {
                // The match is exact and untrimmed: stored "1" gives true, but " 1" or "01" gives
                // false.
                return Params.IOShiftUnlimit == "1";
            }
            set
            {
                Params.IOShiftUnlimit = value ? "1" : "0";
            }
        }
#pragma warning restore 1591
    }
}
