/*
 * Fills public fields that the free-pay manager edit page reads: a default time range and the
 * identity of the signed-in operator.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using TordeNia.CardSystem.Role.BLL;
using TordeNia.CardSystem.Role.Entity;
using TordeNia.CardSystem.Role.WebUI;
using TordeNia.Common;

namespace PELVOTO.WebUI.Business.ParkTariff
{
    public partial class FreePayMangerEdit : BasePage
    {
        public string BeginTime;
        public string EndTime;
        public string OperId;
        public string OperName;
        protected void Page_Load(object sender, EventArgs e)
        {
            // The range spans the whole current local day, as strings from midnight to 23:59:59.
            BeginTime = DateTime.Now.ToString("yyyy-MM-dd 00:00:00");
            EndTime = DateTime.Now.ToString("yyyy-MM-dd 23:59:59");
            OperId = pageMember.OperID.ToString();
            OperName = pageMember.OperName;
        }


    }
}
