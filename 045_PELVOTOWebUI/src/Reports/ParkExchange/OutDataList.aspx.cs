/*
 * Report page carrying AuthorizeAttribute code 11041100. On load it reads the customer code from
 * the system settings, and it exposes ReportUrl pointing at the out-park query handler.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using TordeNia.Web.Handlers;
using PELVOTO.WebUI.Base;
using PELVOTO.BLL;

namespace PELVOTO.WebUI.Reports.ParkExchange
{
    [AuthorizeAttribute("11041100")]
    public class OutDataList : PageBase
    {
        public string Customercode;
        protected string ReportUrl
        {
            get
            {
                if (Customercode == "telnevia")
                {
                    return "/Report/Handler.ashx/Park/OutPark?action=Query";
                }
                else
                {
                    return "/Report/Handler.ashx/Park/OutPark?action=Query";
                }
            }
        }
        protected  void Page_Load(object sender, EventArgs e)
        {
            DataSet ds = Sys_InfoSet.Instance().GetCustomerCode();

            // Takes ItemValue from the first row of the first table, so an empty result throws
            // here.
            Customercode= ds.Tables[0].Rows[0]["ItemValue"].ToString();
        }
      
    }
}
