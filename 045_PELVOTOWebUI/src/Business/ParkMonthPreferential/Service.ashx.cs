/*
 * Picks the preferential caption that a month-preferential list page exposes, reading
 * PreferentialType from newly constructed park parameters on each load.
 */
using System;
using TordeNia.Web.Result;
using PELVOTO.WebUI.Base;
using TordeNia.Web.Handlers;
using PELVOTO.Entity;
using TordeNia.CardSystem.Role.BLL;

namespace PELVOTO.WebUI.Business.ParkMonthPreferential
{
    [Authorize("11020600")]
    public partial class MonthPreferentialList : PageBase
    {
        protected string Preferential;

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            var parkParams = new Parameters.ParkParameters();
            // Only 1 selects the month-gift caption; every other value gets the amount-discount
            // one.
            if (parkParams.PreferentialType == 1)
            {
                Preferential = "赠送月份";
            }
            else
            {
                Preferential = "金额折扣";
            }
        }
    }
}
