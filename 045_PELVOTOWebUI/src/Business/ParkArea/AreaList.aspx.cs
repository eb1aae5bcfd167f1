/*
 * Code-behind with an empty load handler, so behavior comes from PageBase and from the Authorize
 * attribute with its code.
 */
using System;
using PELVOTO.BLL;
using PELVOTO.Entity;
using PELVOTO.WebUI.Base;
using TordeNia.Web.Handlers;
using TordeNia.CardSystem.Function;

namespace PELVOTO.WebUI.Business.ParkArea
{
    [TordeNia.Web.Handlers.Authorize("11020200")]
    public partial class AreaList : PELVOTO.WebUI.Base.PageBase
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}
