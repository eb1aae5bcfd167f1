/*
 * Exposes park settings that are stored as strings on Params as typed properties. Flags are
 * written as "1" or "0", and integers go through int.Parse and ToString. The Display attributes
 * give each setting its label.
 */
using System.ComponentModel.DataAnnotations;

namespace PELVOTO.Parameters
{
    public partial class ParkParameters
    {
        
        //计算车位已满时含子场的车位
        [Display(Name = "计算车位已满时含子场的车位")]
        public bool FullIncludeSonArea
        {
            // Only the exact string "1" reads as true, so "0", null or "true" all read as false.
            get { return Params.FullIncludeSonArea == "1"; }
            set { Params.FullIncludeSonArea = value ? "1" : "0"; }
        }
        
        //检测到无车的时间大于X秒时自动关闸
        [Display(Name = "检测到无车的时间大于X秒时自动关闸")]
        public int CloseTime
        {
            // int.Parse throws if the stored text is null, empty or not a number, such as "5s".
            get { return int.Parse(Params.CloseTime); }
            set { Params.CloseTime = value.ToString(); }
        }
        //车队防重入区域配置
        public string GroupcardArea
        {
            // The string passes through unchanged, with no parsing.
            get { return Params.GroupcardArea; }
            set { Params.GroupcardArea = value; }
        }
        
        //不显示交班金额
        [Display(Name = "不显示交班金额")]
        public bool DisableSumCharge
        {
            get { return Params.DisableSumCharge == "1"; }
            set { Params.DisableSumCharge = value ? "1" : "0"; }
        }

        [Display(Name = "从车位引导系统中取入场信息")]
        public bool InDataFromParklotSys
        {
            get { return Params.InDataFromParklotSys == "1"; }
            set { Params.InDataFromParklotSys = value ? "1" : "0"; }
        }
        

        [Display(Name = "出场未找到入场记录时默认停车时长")]
        public int OutSpaceTime
        {
            // This parse also throws on non-numeric stored text.
            get { return int.Parse(Params.OutSpaceTime); }
            set { Params.OutSpaceTime = value.ToString(); }
        }
    }
}
