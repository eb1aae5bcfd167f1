/*
 * Holds the outcome of settling an exit: a status and its description, the settlement time and the
 * calculation result.
 */
using System;
using System.Collections.Generic;
namespace PELVOTO.Charge
{
    public class CommitResult
    {

        public int Status { get; set; }

        /// <summary>
        /// 结算后出场状态说明
        /// </summary>
        public string StatusDescription { get; set; }

        /// <summary>
        /// 出场结算时间
        /// </summary>
        public DateTime CommitTime { get; set; }
        /// <summary>
        /// 计费模块返回的计算结果
        /// </summary>
        public CalcResult CalcResult { get; set; }

        /// <summary>
        /// Reads straight through to CalcResult, so it throws if CalcResult has not been set.
        /// </summary>
        public IEnumerable<string> Messages
        {
            get { return CalcResult.Messages; }
        }
    }
}
