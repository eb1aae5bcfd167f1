/*
 * Page code-behind that loads the id request value into the public ID field.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace PELVOTO.WebUI.Business.ParkFreePeriod
{
    public partial class FreePeriodList : TordeNia.CardSystem.Role.WebUI.BasePage
    {
        public int ID=0;
        protected void Page_Load(object sender, EventArgs e)
        {
            // A missing or non-numeric id leaves ID at 0.
            int.TryParse((Request["id"] ?? "0"), out ID);
           
        }
    }
}
