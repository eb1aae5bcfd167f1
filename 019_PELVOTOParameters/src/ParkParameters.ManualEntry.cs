/*
 * Exposes stored text parameters as typed properties for manual entry and related options. Boolean
 * flags are stored as the strings "1" and "0", the coupon id is parsed from text, and the coupon
 * group string passes through unchanged. Every getter reads from and every setter writes to the
 * shared Params object, so these properties hold no state of their own.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace PELVOTO.Parameters
{
    /// <summary>
    /// 参数说明配置文件中的tag名称必须是属性名称   Name="" Value=""
    /// </summary>
    public partial class ParkParameters
    {
        /// <summary>
        /// 1：设备掉线时不记录日志
        /// </summary>
        [Display(Name = "设备掉线不提示日志")]
        public bool DevOfflineNoLog
        {
            get
            {
                // Only the exact string "1" reads as true; "0", null or any other text reads as
                // false.
                return Params.DevOfflineNoLog == "1";
            }
            set
            {
                // Writing false stores "0" explicitly, so the value is always one of the two
                // recognised strings after a set.
                Params.DevOfflineNoLog = value ? "1" : "0";
            }
        }

        /// <summary>
        /// 1：手工入场的车辆自动有入场权限
        /// </summary>
        [Display(Name = "手工入场的车辆自动有入场权限")]
        public bool ManualCanEntry
        {
            get
            {
                return Params.ManualCanEntry == "1";
            }
            set
            {
                Params.ManualCanEntry = value ? "1" : "0";
            }
        }

        /// <summary>
        /// 1：手工入场时可发放优惠券
        /// </summary>
        [Display(Name = "手工入场时可发放优惠券")]
        public bool ManualEntryGiveCoupon
        {
            get
            {
                return Params.ManualEntryGiveCoupon == "1";
            }
            set
            {
                Params.ManualEntryGiveCoupon = value ? "1" : "0";
            }
        }

        /// <summary>
        /// 手工入场时默认发放的优惠券
        /// </summary>
        [Display(Name = "手工入场时默认发放的优惠券")]
        public int ManualEntryCouponId
        {
            get
            {
                try
                {
                   dynamic r = Params.ManualEntryCouponId;
                   // Null, non-numeric text such as "abc", or an out-of-range value such as
                   // "99999999999" makes int.Parse throw, and the catch turns that into 0.
                   return int.Parse(r);
                }
                catch (Exception)
                {
                    return 0;
                }
            }
            // Stores the decimal text, so a value set here parses back to the same int.
            set { Params.ManualEntryCouponId = value.ToString(); }
        }

        /// <summary>
        /// 手工入场时可发放的优惠券类型
        /// </summary>
        [Display(Name = "手工入场时可发放的优惠券类型")]
        public string ManualEntryCouponGroup
        {
            get
            {
                // Returned exactly as stored, with no parsing or default applied.
                return Params.ManualEntryCouponGroup;
            }
            set { Params.ManualEntryCouponGroup = value; }
        }

        /// <summary>
        /// 监控界面可手工出入场
        /// </summary>
        [Display(Name = "监控界面可手工出入场")]
        public bool VideoCanHandset
        {
            get
            {
                return Params.VideoCanHandset == "1";
            }
            set
            {
                Params.VideoCanHandset = value ? "1" : "0";
            }
        }

    }
}
