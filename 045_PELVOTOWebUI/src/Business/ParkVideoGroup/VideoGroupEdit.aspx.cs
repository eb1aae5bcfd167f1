/*
 * Declares a page class inheriting BasePage whose Page_Load handler is empty, so the page adds no
 * behavior of its own beyond BasePage.
 */
using System;

using TordeNia.Web;
using TordeNia.Common;
using TordeNia.Common.Ajax;
using TordeNia.CardSystem.Role.Entity;
using TordeNia.CardSystem.Role.BLL;
using TordeNia.CardSystem.Function;
using TordeNia.CardSystem.Role.WebUI;
using Newtonsoft.Json;

using PELVOTO.BLL;
using PELVOTO.Entity;
using PELVOTO.Common;
using PELVOTO.Business;

namespace PELVOTO.WebUI.Business.ParkVideoGroup
{
    public class VideoGroupEdit : BasePage
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
