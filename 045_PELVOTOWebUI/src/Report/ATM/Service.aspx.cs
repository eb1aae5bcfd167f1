/*
 * Handler action that returns the payment-method options for a report filter as JSON. Each option
 * pairs a payment type code with display text passed through BasePage.T, so the labels follow the
 * current language table.
 */
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using PELVOTO.BLL;
using PELVOTO.Entity;
using TordeNia.CardSystem.Function;
using TordeNia.CardSystem.Function.Utils;
using TordeNia.CardSystem.Role.WebUI;
using TordeNia.Common.Tree;
using TordeNia.Web.Handlers;
using TordeNia.Web.Result;

namespace PELVOTO.WebUI.Report.ATM
{
    public class Service : DefaultHandler
    {
        //获取收费方式
        public ActionResult GetPayTypeList()
        {

            // The array has exactly 18 slots, so adding an option means raising this size. The
            // first entry pairs an empty Value with the 所有 label. Codes are not contiguous: 1 is
            // absent, and 36, 31, 50 and 53 come after 14. The position in the array, not the
            // numeric value, sets the display order.
            var objData = new object[18];
            objData[0] = new { Value = "", DisplayText = BasePage.T("所有") };
            objData[1] = new { Value = "2", DisplayText = BasePage.T("现金支付") }; 
            objData[2] = new { Value = "3", DisplayText = BasePage.T("储值卡支付") };
            objData[3] = new { Value = "4", DisplayText = BasePage.T("银行卡支付") };
            objData[4] = new { Value = "5", DisplayText = BasePage.T("支付宝支付") };
            objData[5] = new { Value = "6", DisplayText = BasePage.T("羊城通支付") };
            objData[6] = new { Value = "7", DisplayText = BasePage.T("微信支付") };
            objData[7] = new { Value = "8", DisplayText = BasePage.T("预约支付") };
            objData[8] = new { Value = "9", DisplayText = BasePage.T("沪市通") };
            objData[9] = new { Value = "10", DisplayText = BasePage.T("第三方支付") };
            objData[10] = new { Value = "11", DisplayText = BasePage.T("支付宝免密支付") };
            objData[11] = new { Value = "12", DisplayText = BasePage.T("先行后付") };
            objData[12] = new { Value = "13", DisplayText = BasePage.T("POS通微信支付") };
            objData[13] = new { Value = "14", DisplayText = BasePage.T("POS通支付宝支付") };
            objData[14] = new { Value = "36", DisplayText = BasePage.T("POS通主扫支付") };
            objData[15] = new { Value = "31", DisplayText = BasePage.T("农行主扫支付") };
            objData[16] = new { Value = "50", DisplayText = BasePage.T("银联全民付") };
            objData[17] = new { Value = "53", DisplayText = BasePage.T("工商银行聚合支付") };
            return new JsonResult { Data = objData };

        }

      

    }
}
