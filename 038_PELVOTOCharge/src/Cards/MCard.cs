/*
 * A month card with an expiry, a grace delay added to that expiry, and an optional single allowed
 * parking area.
 */
using System;

namespace PELVOTO.Charge.Cards
{
    /// <summary>
    /// 月卡模型
    /// </summary>
    public class MCard : Card, IExpirable
    {
        /// <summary>
        /// 有限期限
        /// </summary>
        public DateTime ExpireDate { get; set; }
        /// <summary>
        /// 延时时长
        /// </summary>
        public TimeSpan DelayTimeSpan { get; set; }
        /// <summary>
        /// 有效车场
        /// </summary>
        public string ParkingArea { get; set; }

        /// <summary>
        /// 延时后时间
        /// </summary>
        public DateTime DelayExpireDate
        {
            get
            {
                // For example, an expiry at 00:00 with a two-hour delay gives 02:00 the same day.
                return this.ExpireDate + DelayTimeSpan;
            }
        }

        public bool IsValidArea(string areaNo)
        {
            // A blank ParkingArea allows every area; otherwise the match is an exact ordinal
            // comparison, so "A1" does not match "a1".
            return string.IsNullOrWhiteSpace(ParkingArea) || areaNo == ParkingArea;
        }
    }
}
