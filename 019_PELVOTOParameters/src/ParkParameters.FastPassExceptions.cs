/*
 * Exposes parking-lot exception and LED display settings as typed properties over the string
 * fields of Params. Each get and set converts straight to or from the stored text, and nothing is
 * cached here. FastPassLine4DisplayType and FastPassLine4DisplayInfo share the single
 * FastpassLed4Carlot field: "1" selects display type 1, and any other stored text is the display
 * info and means type 2.
 */
namespace PELVOTO.Parameters
{
    using System.ComponentModel.DataAnnotations;
    using TordeNia.Common;

    /// <summary>
    /// 专用于「停车场管理系统」的参数类
    /// </summary>
    public partial class ParkParameters
    {
        #region 异常处理常用参数
        /// <summary>
        /// 识别到警车时自动开闸,且出口免停车费
        /// </summary>
        [Display(Name = "识别到警车时自动开闸,且出口免停车费")]
        public bool PolicePlateFree
        {
            // Only the exact string "1" reads as true; "0", null or any other text reads as false.
            get { return Params.PolicePlateFree == "1"; }
            set { Params.PolicePlateFree = value ? "1" : "0"; }
        }

        /// <summary>
        /// 识别到开头的车牌时自动开闸,且出口免停车费
        /// </summary>
        [Display(Name = "识别到开头的车牌时自动开闸,且出口免停车费")]
        public string HeadOPlate
        {
            get { return Params.HeadOPlate; }
            set { Params.HeadOPlate = value; }
        }

        /// <summary>
        /// 快速通行的重复入场队列设置。0=无效 1=播放语音 2=提示操作 3=拒绝通过
        /// </summary>
        [Display(Name = "快速通行重复入场时")]
        public int DelReInRecord
        {
            // int.Parse throws if the stored text is null or not an integer; for example, "3"
            // yields 3.
            get { return int.Parse(Params.DelReInRecord); }
            set { Params.DelReInRecord = value.ToString(); }
        }

        /// <summary>
        /// 快速通行的副识别不一致队列设置。0=无效 1=播放语音 2=提示操作 3=拒绝通过
        /// </summary>
        [Display(Name = "快速通行入口为双识别器,且识别结果不一致时")]
        public int DelSecondaryRecord
        {
            get { return int.Parse(Params.DelSecondaryRecord); }
            set { Params.DelSecondaryRecord = value.ToString(); }
        }
        #endregion
        #region 车场信息显示
        /// <summary>
        /// 第4北向车场LED显示方式。１＝在空位时简略显示[停车场]３个字，有车入场才显示空位数．
        /// 　　　　　　　　　　　２＝一直显示剩余车位数．
        /// </summary>
        public int FastPassLine4DisplayType
        {
            // For example, "1" yields 1, while a stored text such as "P1" yields 2.
            get { return Params.FastpassLed4Carlot == "1" ? 1 : 2; }
            set
            {
                // Setting 2 leaves the field unchanged, so type 2 takes effect only once
                // FastPassLine4DisplayInfo writes non-"1" text.
                if (value == 1)
                {
                    Params.FastpassLed4Carlot = "1";
                }
            }
        }

        /// <summary>
        /// 第4北向车场LED显示信息。
        /// </summary>
        public string FastPassLine4DisplayInfo
        {
            get
            {
                // In type 1 the field holds only the marker "1", so there is no display text to
                // return.
                if (Params.FastpassLed4Carlot != "1")
                {
                    return Params.FastpassLed4Carlot;
                }
                return string.Empty;
            }
            set
            {
                // Null or blank input is ignored, so the current mode and text are kept.
                if (!string.IsNullOrWhiteSpace(value))
                {
                    Params.FastpassLed4Carlot = value;
                }
            }
        }
        #endregion

    }
}
