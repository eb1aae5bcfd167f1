/*
 * Returns a fixed Key/Value list of payment methods as JSON, with each label passed through
 * BasePage.T.
 */
using PELVOTO.Entity;
using TordeNia.CardSystem.Role.WebUI;
using TordeNia.Web.Handlers;
using TordeNia.Web.Result;
using System.Web;

namespace PELVOTO.WebUI.Report.LCD
{
    /// <summary>
    /// Service 的摘要说明
    /// </summary>
    public class Service : DefaultHandler
    {
        #region  获取支付方式
        /// <summary>
        /// 获取支付方式
        /// </summary>
        /// <returns></returns>
        public ActionResult GetPayTypeList()
        {
            // The first entry, with an empty Key, stands for all payment methods. Keys are strings
            // listed in display order rather than numeric order, so 36 comes before 31.
            object[] data = new object[]{
                new { Key= "", Value = BasePage.T("所有") },
                new { Key= "2", Value = BasePage.T("现金支付") },
                new { Key= "3", Value = BasePage.T("储值卡支付") },
                new { Key= "4", Value = BasePage.T("银行卡支付") },
                new { Key= "5", Value = BasePage.T("支付宝支付") },
                new { Key= "6", Value = BasePage.T("羊城通支付") },
                new { Key= "7", Value = BasePage.T("微信支付") },
                new { Key= "8", Value = BasePage.T("预约支付") },
                new { Key= "9", Value = BasePage.T("沪市通") },
                new { Key= "10", Value = BasePage.T("第三方支付") },
                new { Key= "11", Value = BasePage.T("支付宝免密支付") },
                new { Key= "12", Value = BasePage.T("先行后付") },
                new { Key= "13", Value = BasePage.T("POS通微信支付") },
                new { Key= "14", Value = BasePage.T("POS通支付宝支付") },
                new { Key= "36", Value = BasePage.T("POS通主扫支付") },
                new { Key= "31", Value = BasePage.T("农行主扫支付") }
            };
            return new JsonResult()
            {
                Data = data
            };
        }
        #endregion
    }
}
