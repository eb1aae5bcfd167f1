using System.ServiceModel;

namespace ALROREN.Pub.TelneVia
{
    /// <summary>
    /// Calls for parking fee checks with a partner system. Methods ending in 4J return the reply as
    /// a string, while the others return typed result objects.
    /// </summary>
    public interface TelneViaService
    {
        /// <summary>
        /// 修改版 停车计费认证
        /// </summary>
        /// <returns></returns>
        string ProcParkingFee(string commType, string payNo, string carNo, string companyNo, string inputStr, string inputFlag, string glideNo, string siteNo,
           int dayTime, int nightTime, string daySum, string nightSum);

        /// <summary>
        /// 取消停车费
        /// </summary>
        /// <returns></returns>
        string CancelParkingFee(string commType, string payNo, string carNo, string companyNo, string inputStr, string glideNo, string siteNo);


        /// <summary>
        /// The from parameter names the calling side, which the implementation uses.
        /// </summary>
        string GetCardParktime(string from, string cardNo);

        /// <summary>
        /// 修改版 停车计费认证
        /// </summary>
        /// <param name="carNo"></param>
        /// <param name="passTime"></param>
        /// <param name="flag"></param>
        /// <returns></returns>
        string CheckCarRule4J(string carNo, string passTime, string flag);


        CheckCarRuleRes CheckCarRule(string carNo, string passTime, string flag);


        /// <summary>
        /// 后缴  出场提交订单
        /// </summary>
        /// <param name="carNo"></param>
        /// <param name="dayTime"></param>
        /// <param name="nightTime"></param>
        /// <param name="daySum"></param>
        /// <param name="nightSum"></param>
        /// <param name="entertime"></param>
        /// <param name="outtime"></param>
        /// <returns></returns>
        string AddAfterPayOrder4J(string carNo, string dayTime, string nightTime, string daySum, string nightSum,
            string entertime, string outtime);

        AddAfterPayOrderRes AddAfterPayOrder(string carNo, string dayTime, string nightTime, string daySum, string nightSum,
            string entertime, string outtime);
    }
}
