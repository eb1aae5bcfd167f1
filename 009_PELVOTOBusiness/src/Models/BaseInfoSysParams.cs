/*
 * Exposes settings held on the inherited SysParams object as labelled properties for display and
 * editing, storing nothing of its own. Every getter reads and every setter writes straight through
 * to SysParams. Yes/no flags are kept there as the strings "1" and "0".
 */
using PELVOTO.BLL;
using System;
using System.ComponentModel.DataAnnotations;
using System.Web;

namespace PELVOTO.Business.Models
{
    /// <summary>
    /// Passing true makes any use of this class a compile error, not just a warning.
    /// </summary>
    [Obsolete("废弃的类,请用CA.AB.Parameters.ParkParameters", true)]
    public class BaseInfoSysParams : ParamsBase
    {
        public BaseInfoSysParams() { }
        public BaseInfoSysParams(ParamsBase param) : base(param) { }

        [Display(Name = "车场名称")]
        public string ParkingName { get { return SysParams.ParkingName; } set { SysParams.ParkingName = value; } }

        [Display(Name = "车场电话")]
        public string ParkingTel { get { return SysParams.ParkingTel; } set { SysParams.ParkingTel = value; } }

        [Display(Name = "启用车牌做卡号")]
        public bool PLCAsCard { get { return SysParams.PLCAsCard == "1"; } set { SysParams.PLCAsCard = value ? "1" : "0"; } }

        
        [Display(Name = "定时取车位引导的车位信息")]
        public bool GetParklotInfo { get { return SysParams.GetParklotInfo == "1"; } set { SysParams.GetParklotInfo = value ? "1" : "0"; } }


        [Display(Name = "进出场数据上传到车安通")]
        public bool InoutDataToCAT { get { return SysParams.InoutDataToCAT == "1"; } set { SysParams.InoutDataToCAT = value ? "1" : "0"; } }


        [Display(Name = "上传数据给城市大脑")]
        public bool HZCity { get { return SysParams.HZCity == "1"; } set { SysParams.HZCity = value ? "1" : "0"; } }


        [Display(Name = "车位屏刷新间隔")]
        public string LEDRefreshSpan { get { return SysParams.LEDRefreshSpan; } set { SysParams.LEDRefreshSpan= value; } }
    }
}
