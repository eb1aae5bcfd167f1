/*
 * Serves a tariff page whose load handler is empty, so its page behavior comes from BasePage.
 */
namespace PELVOTO.WebUI.Business.ParkTariffD
{
    using System;
    using TordeNia.CardSystem.Function;
    using System.Data.OleDb;
    using TordeNia.Common.Data;
    using TordeNia.CardSystem.Role.WebUI;
    using PELVOTO.WebUI.Base;

    public class CustomTariff : BasePage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}
