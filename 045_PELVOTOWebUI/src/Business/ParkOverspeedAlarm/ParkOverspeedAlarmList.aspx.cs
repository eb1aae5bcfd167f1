/*
 * This list page derives from PageBase rather than BasePage, and its Page_Load is empty, so all of
 * its behavior comes from that base class.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using PELVOTO.BLL;
using PELVOTO.WebUI.Base;
using TordeNia.Web;

namespace PELVOTO.WebUI.Business.ParkOverspeedAlarm
{
    public class ParkOverspeedAlarmList : PELVOTO.WebUI.Base.PageBase
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
