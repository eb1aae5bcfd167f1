/*
 * Page whose load override runs only YFVerifyPush on every request and does not call the base
 * Page_Load.
 */
using TordeNia.CardSystem.Function;
using TordeNia.CardSystem.Function.Utils;
using TordeNia.CardSystem.Role.WebUI;
using MELTERIA.BLL;
using MELTERIA.Entity;
using System;
using System.Web;

namespace MELTERIA.WebUI.VideoCtrl.service.YF
{
    public partial class VideoCtrlMonitorVerifyService : VideoCtrlMonitorService
    {
        protected override void Page_Load(object sender, EventArgs e)
        {
            YFVerifyPush();
        }
    }
}
