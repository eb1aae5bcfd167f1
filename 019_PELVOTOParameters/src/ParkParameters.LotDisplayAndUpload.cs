/*
 * Exposes parking-lot settings, which are stored as strings on Params, as typed properties. Flags
 * become bools using "1" for on and "0" for off, and two text settings pass through unchanged.
 */
using System.ComponentModel.DataAnnotations;

namespace PELVOTO.Parameters
{
    public partial class ParkParameters
    {
        #region 车场参数
        [Display(Name = "启用车牌做卡号")]
        public bool PLCAsCard
        {
            // Only the exact string "1" reads as true, so null, "0", "true" or " 1" all read as
            // false.
            get { return Params.PLCAsCard == "1"; }
            // Writing always stores "1" or "0", so a value read back matches the bool that was
            // set.
            set { Params.PLCAsCard = value ? "1" : "0"; }
        }
        [Display(Name = "定时取车位引导的车位信息")]
        public bool GetParklotInfo
        {
            get { return Params.GetParklotInfo == "1"; }
            set { Params.GetParklotInfo = value ? "1" : "0"; }
        }
        [Display(Name = "进出场数据上传到智泊平台")]
        public bool InoutDataToCAT
        {
            get { return Params.InoutDataToCAT == "1"; }
            set { Params.InoutDataToCAT = value ? "1" : "0"; }
        }
        [Display(Name = "上传数据给城市大脑")]
        public bool HZCity
        {
            get { return Params.HZCity == "1"; }
            set { Params.HZCity = value ? "1" : "0"; }
        }
        [Display(Name = "系统状态")]
        public string IOSysState
        {
            // Passed through as is, with no checking of its content.
            get { return Params.IOSysState; }
            set { Params.IOSysState = value; }
        }
        [Display(Name = "车位屏刷新间隔")]
        public string LEDRefreshSpan
        {
            // Kept as raw text, with no parsing or range check here, so whoever uses it must parse
            // it.
            get { return Params.LEDRefreshSpan; }
            set { Params.LEDRefreshSpan = value; }
        }
        [Display(Name = "空余车位为0时，车位屏上显示'车位已满'")]
        public bool DisplayLotFull
        {
            // This uses the same "1"/"0" convention as the other flags.
            get { return Params.DisplayLotFull == "1"; }
            set { Params.DisplayLotFull = value ? "1" : "0"; }
        }
        #endregion
    }
}
