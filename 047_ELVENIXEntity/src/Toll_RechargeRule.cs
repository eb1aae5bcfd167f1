using System;
using System.Collections;

namespace ELVENIX.Entity
{
    /// <summary>
    /// 充值规则Entity
    /// </summary>
    [Serializable]
    public class Toll_RechargeRule
    {
        public long AutoID { get; set; }
        /// <summary>
        /// 充值模式
        /// 余额充值 = 1,
        /// 次数充值 = 2
        /// </summary>
        public int RechargeMode { get; set; }
        public string Name { get; set; }
        public string Remark { get; set; }
        /// <summary>
        /// 周期单位
        /// 天，
        /// 月，
        /// </summary>
        public int PeriodUnitCode { get; set; }

        public string PeriodUnit { get; set; }
        /// <summary>
        /// 可充次数
        /// </summary>
        public int AvailableCount { get; set; }

        /// <summary>
        /// 是否重置
        /// </summary>
        public int EnableReset { get; set; }

        /// <summary>
        /// 每日次数限制 -1不限制
        /// </summary>
        public int DailyLimit { get; set; }

        public Toll_RechargeRule() { }

        /// <summary>
        /// Builds a rule from a row keyed by column names; PeriodUnit is not filled here.
        /// </summary>
        public Toll_RechargeRule(Hashtable row)
        {
            // Convert.ToInt64 and ToInt32 turn a missing key or a null value into 0, but throw on
            // non-numeric text.
            this.AutoID = Convert.ToInt64(row["AutoID"]);
            this.AvailableCount = Convert.ToInt32(row["AvailableCount"]);
            this.DailyLimit = Convert.ToInt32(row["DailyLimit"]);
            // A true of any case or a 1 gives 1; anything else or a missing value gives 0.
            var enableReset = Convert.ToString(row["EnableReset"]).ToLower();
            this.EnableReset = enableReset == "true" || enableReset == "1" ? 1 : 0;
            this.Name = Convert.ToString(row["Name"]);
            this.PeriodUnitCode = Convert.ToInt32(row["PeriodUnitCode"]);
            this.RechargeMode = Convert.ToInt32(row["RechargeMode"]);
            this.Remark = Convert.ToString(row["Remark"]);
        }
    }
}
