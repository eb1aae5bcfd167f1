/*
 * Exposes typed parking-lot settings over string fields of the inherited SysParams object, so
 * every read and write goes straight to that object rather than to fields of this class. Numbers
 * are parsed from and written back as text, and the plate-as-card flag is kept as "1" or "0". The
 * class is marked obsolete with the error flag set, so any code that references it fails to
 * compile.
 */
using PELVOTO.Parameters;
using TordeNia.Common;
using System;
using System.ComponentModel.DataAnnotations;
using PELVOTO.Entity;

namespace PELVOTO.Business.Models
{
    /// <summary>
    /// 停车场系统参数
    /// </summary>
    [Obsolete("废弃的类,请用CA.AB.Parameters.ParkParameters", true)]
    public partial class ParkingSysParam : ParamsBase
    {
        public ParkingSysParam()
        {

        }
        public ParkingSysParam(ParamsBase param) : base(param) { }


        /// <summary>
        /// 停车免费离开时间，单位：分钟
        /// </summary>
        [Display(Name = "免费离场时间")]
        public int FreeLeaveMinute
        {
            get
            {
                // int.Parse throws if the stored text is null, empty or not a whole number: "15"
                // gives 15, but "15.5" throws a FormatException.
                return int.Parse(this.SysParams.FreeLeaveMinute);
            }
            set
            {
                // The value is written back as decimal text, so 30 becomes "30" and the getter
                // reads it back as 30.
                this.SysParams.FreeLeaveMinute = value.ToString();
            }
        }

        /// <summary>
        ///停车免费时间
        /// </summary>
        [Display(Name = "免费时间")]
        public int FreeMinutes
        {
            get
            {
                return int.Parse(this.SysParams.FreeMinutes);
            }
            set
            {
                this.SysParams.FreeMinutes = value.ToString();
            }
        }

        /// <summary>
        ///删除几天之前的数据，单位：天
        /// </summary>
        [Display(Name = "删除历史数据")]
        public int DeleteBeforeDays
        {
            get
            {
                // This uses the same parsing rule as the other numeric settings, and a negative
                // value such as "-3" parses without complaint.
                return int.Parse(this.SysParams.DeleteBeforeDays);
            }
            set
            {
                this.SysParams.DeleteBeforeDays = value.ToString();
            }
        }

        /// <summary>
        ///车场名称
        /// </summary>
        [Display(Name = "车场名称")]
        public string ParkingName
        {
            get
            {
                return this.SysParams.ParkingName;
            }
            set
            {
                this.SysParams.ParkingName = value;
            }
        }

        /// <summary>
        ///车场电话
        /// </summary>
        [Display(Name = "车场电话")]
        public string ParkingTel
        {
            get
            {
                return this.SysParams.ParkingTel;
            }
            set
            {
                this.SysParams.ParkingTel = value;
            }
        }

        /// <summary>
        /// 启动车牌做卡号
        /// </summary>
        [Display(Name = "启用车牌做卡号")]
        public bool PLCAsCard
        {
            get
            {
                // Only the exact string "1" counts as enabled, so "0", null, "true" or any other
                // value reads as false.
                return this.SysParams.PLCAsCard == "1";
            }
            set
            {
                // This writes the "1"/"0" encoding that the getter checks, so true is stored as
                // "1".
                this.SysParams.PLCAsCard = value ? "1" : "0";
            }
        }
    }
}
