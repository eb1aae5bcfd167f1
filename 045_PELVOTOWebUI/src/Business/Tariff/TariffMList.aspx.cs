/*
 * Declares the TariffMList page, whose Page_Load does no work, and a TariffMSegEdit class with no
 * members.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using TordeNia.CardSystem.Role.WebUI;
using TordeNia.Common;
using PELVOTO.BLL;
using PELVOTO.Entity;

namespace PELVOTO.WebUI.Business.Tariff
{
    public class TariffMSegEdit
    {

    }
    public partial class TariffMList : BasePage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            
        }

       
        
    }
}
