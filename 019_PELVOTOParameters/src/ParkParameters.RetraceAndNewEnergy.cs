/*
 * Exposes several park settings as typed properties over the string fields of Params, so every
 * read and write goes straight through Params. Integer settings are parsed from and written back
 * as text, and switches are stored as the flags "1" and "0".
 */
namespace PELVOTO.Parameters
{
    /// <summary>
    ///     车场场模块配置项
    /// </summary>
    public partial class ParkParameters
    {
        [System.ComponentModel.DataAnnotations.Display(Name = "同组车道的开闸间隔(秒)")]
        public int CtrlGroupOpenIntervalTime
        {
            // int.Parse throws if the stored text is null, empty or not a whole number, so Params
            // must hold numeric text before this is read; writing 5 stores "5", which reads back
            // as 5.
            get { return int.Parse(Params.CtrlGroupOpenIntervalTime); }
            set { Params.CtrlGroupOpenIntervalTime = value.ToString(); }
        }

        [System.ComponentModel.DataAnnotations.Display(Name = "同组车道的开闸间隔(秒)")]
        public int AllowEnterTimes4ParkBooking
        {
            // Same parsing rule as above: non-numeric stored text throws here on read.
            get { return int.Parse(Params.AllowEnterTimes4ParkBooking); }
            set { Params.AllowEnterTimes4ParkBooking = value.ToString(); }
        }

        [System.ComponentModel.DataAnnotations.Display(Name = "启用入场时判断车辆折返")]
        public bool AllowJudgeCarInRetrace
        {
            // Only the exact text "1" reads as true; "0", "true", null or any other text reads as
            // false.
            get { return Params.AllowJudgeCarInRetrace == "1"; }
            set { Params.AllowJudgeCarInRetrace = value ? "1" : "0"; }
        }

        [System.ComponentModel.DataAnnotations.Display(Name = "启用出场时判断车辆折返")]
        public bool AllowJudgeCarOutRetrace
        {
            get { return Params.AllowJudgeCarOutRetrace == "1"; }
            set { Params.AllowJudgeCarOutRetrace = value ? "1" : "0"; }
        }

        /// <summary>
        /// 是否启用新能源车停车减免
        /// </summary>
        [System.ComponentModel.DataAnnotations.Display(Name = "启用新能源车停车减免")]
        public bool UseNewEnergyDiscount
        {
            // Setting false writes "0" rather than clearing the field.
            get { return Params.UseNewEnergyDiscount == "1"; }
            set { Params.UseNewEnergyDiscount = value ? "1" : "0"; }
        }

        /// <summary>
        /// 推送场内车删除信息
        /// </summary>
        [System.ComponentModel.DataAnnotations.Display(Name = "推送场内车删除信息")]
        public bool PushIncarDeleteInfo
        {
            // Same "1"/"0" flag convention as the other switches.
            get { return Params.PushIncarDeleteInfo == "1"; }
            set { Params.PushIncarDeleteInfo = value ? "1" : "0"; }
        }
    }
}
