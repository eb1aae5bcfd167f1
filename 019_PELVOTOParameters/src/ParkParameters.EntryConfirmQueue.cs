/*
 * Presents string-valued settings held in Params as typed bool and int properties, converting on
 * every read and write. Flags are stored as "1" or "0", and numbers as their decimal text.
 */
using System.ComponentModel.DataAnnotations;

namespace PELVOTO.Parameters
{
    public partial class ParkParameters
    {
        [Display(Name = "入场需人工确认是否为访客车辆")]
        public bool VisitorCarConfig
        {
            // Only the exact string "1" reads as true; "0", null or any other text reads as false.
            get { return Params.VisitorCarConfig == "1"; }
            set { Params.VisitorCarConfig = value ? "1" : "0"; }
        }

        [Display(Name = "人工确认入场时识别到的车牌需排队")]
        public bool WaitInConfirm
        {
            get { return Params.WaitInConfirm == "1"; }
            set { Params.WaitInConfirm = value ? "1" : "0"; }
        }

        [Display(Name = "人工确认入场时排队的车牌排列顺序")]
        public int WaitInConfirmSort
        {
            // int.Parse throws if the stored string is null or not numeric, so reading needs a
            // valid number already in Params; writing 3 stores "3".
            get { return int.Parse(Params.WaitInConfirmSort); }
            set { Params.WaitInConfirmSort = value.ToString(); }
        }

        [Display(Name = "黑名单车牌处理方式")]
        public int BlackPlateProcessType
        {
            get { return int.Parse(Params.BlackPlateProcessType); }
            set { Params.BlackPlateProcessType = value.ToString(); }
        }

        [Display(Name = "人工确认入场时排队的最近车辆数")]
        public int WaitInConfirmQuantity
        {
            get { return int.Parse(Params.WaitInConfirmQuantity); }
            set { Params.WaitInConfirmQuantity = value.ToString(); }
        }

        [Display(Name = "允许商户发放全免券")]
        public bool BusinessAllFree
        {
            get { return Params.BusinessAllFree == "1"; }
            set { Params.BusinessAllFree = value ? "1" : "0"; }
        }

    }
}
