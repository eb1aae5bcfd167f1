/*
 * BasePage subclass with an empty Page_Load; it adds no load-time behavior.
 */
using System;
using PELVOTO.BLL;
using TordeNia.CardSystem.Role.WebUI;

namespace PELVOTO.WebUI.Business.ParkCtrlGroup
{
    public class ParkCtrlGroupEdit : BasePage
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }

    }
}
