/*
 * Code-behind for the tariff test page; loading it does nothing.
 */
using System;
using TordeNia.CardSystem.Role.WebUI;

namespace PELVOTO.WebUI.Business.ParkTariff
{
    public partial class TariffTest : BasePage
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
