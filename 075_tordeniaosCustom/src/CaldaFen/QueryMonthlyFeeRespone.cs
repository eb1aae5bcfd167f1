/*
 * Carries the result of a monthly-vehicle query: an ID, a fee and a validity window held as
 * unsigned numbers, plus the result code inherited from CaldafenRespone. It only holds values, and
 * nothing here fills or checks them.
 */
namespace tordenia.os.Custom.CaldaFen
{
    using tordenia.os.Util;

    /// <summary>
    /// 查询月租车信息返回对象
    /// </summary>
    public class QueryMonthlyFeeRespone : CaldafenRespone
    {
        /// <summary>
        /// 月租车ID编号，非卡编号
        /// </summary>
        public uint monthly { get; set; }

        /// <summary>
        /// 月租车有效期费用
        /// </summary>
        public uint fee { get; set; }

        /// <summary>
        /// 月租车有效期开始时间
        /// </summary>
        public ulong start { get; set; }

        /// <summary>
        /// 月租车有效期结束时间
        /// </summary>
        public ulong end { get; set; }

        /// <summary>
        /// 默认构造函数
        /// </summary>
        public QueryMonthlyFeeRespone()
        {
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="result">返回结果码</param>
        public QueryMonthlyFeeRespone(string result)
        {
            // resultCode comes from the base class; this constructor sets only that, so the four
            // numeric properties stay at zero.
            resultCode = result;
        }
    }
}
