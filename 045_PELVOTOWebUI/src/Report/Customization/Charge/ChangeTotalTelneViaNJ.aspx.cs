/*
 * Fills public fields the page can read on its first load: a default range covering today and
 * hourly day and night charge rates from the Parking settings. Postbacks skip this, so on them the
 * times stay null and the rates stay "0".
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.Sql;
using TordeNia.Common;
using TordeNia.Web.BasePages;
using System.Data.SqlClient;
using PELVOTO.BLL;

namespace PELVOTO.WebUI.Report.Customization.Charge
{
    public partial class ChangeTotalTelneViaNJ : PageBase
    {
        public String BeginTime;
        public String EndTime;
        
        //默认白天与晚上的收费价格
        public String JYDayChargePerHour = "0";
        public String JYNightChargePerHour = "0";
     
 
         protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)  //第一次访问页面
            {
                DateTime date = DateTime.Now;
                BeginTime = date.Date.ToString("yyyy-MM-dd HH:mm:ss");
                // One second before the next midnight, so the range ends at 23:59:59 on the same
                // day.
                EndTime = date.Date.AddDays(1).AddSeconds(-1).ToString("yyyy-MM-dd HH:mm:ss");
                JYDayChargePerHour = PELVOTO.BLL.Sys_InfoSet.Instance().GetModelByItemName("Parking", "JYDayChargePerHour").ItemValue;
                JYNightChargePerHour = PELVOTO.BLL.Sys_InfoSet.Instance().GetModelByItemName("Parking", "JYNightChargePerHour").ItemValue;
            }
           

        }
    }
}
