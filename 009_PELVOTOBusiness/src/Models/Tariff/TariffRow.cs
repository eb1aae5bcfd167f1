/*
 * Holds one tariff row: a From–To window, the tariff items computed in it, a vehicle type and a
 * cycle number, plus hh:mm display strings.
 */
using System;
using System.Collections.Generic;

namespace PELVOTO.Business.Models.Tariff
{
    public class TariffRow
    {
        /// <summary>
        /// 时间段 开始
        /// </summary>
        public TimeSpan From { get; set; }
        /// <summary>
        /// 时间段 结束
        /// </summary>
        public TimeSpan To { get; set; }

        /// <summary>
        /// 计算项目
        /// </summary>
        public List<TariffItem> Items { get; set; }


        /// <summary>
        /// 车辆类型
        /// </summary>
        public int CarType { get; set; }

        /// <summary>
        /// 24 * 60 / 15 is 96, so a row counts as over a day only when CycleNo is 97 or more.
        /// </summary>
        public bool IsOverDay
        { get { return CycleNo > 24 * 60 / 15; } }
        public int CycleNo { get; set; }
        /// <summary>
        /// Only the Hours and Minutes components are used, so a From of 1 day 02:30 shows as 02:30.
        /// </summary>
        public string FromDisplay { get { return From.Hours.ToString("D2") + ":" + From.Minutes.ToString("D2"); } }
        public string ToDisplay { get { return To.Hours.ToString("D2") + ":" + To.Minutes.ToString("D2"); } }

        public TariffRow()
        {
            Items = new List<TariffItem>();
        }
    }
}
