/*
 * Guards the monthly tariff list page: each load checks permission code 11020400 and refuses with
 * HTTP 401 when it is missing.
 */
using System;
using System.Web;
using PELVOTO.Common;
using TordeNia.CardSystem.Role.WebUI;
using System.Web.UI;

namespace PELVOTO.WebUI.Business.ParkMonthTariff
{
    public partial class MonthTariffList : BasePage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsAccess("11020400"))
            {
                throw new HttpException(401, "没有权限");
            }
        }

       
    }
}
