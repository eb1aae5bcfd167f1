/*
 * Sets the default validity strings for the blacklist edit page, from now to the same moment one
 * year later.
 */
using System;

using PELVOTO.BLL;
using PELVOTO.Entity;
using ALROREN.Center.Comm;
using PELVOTO.Common;
using TordeNia.CardSystem.Function;
using TordeNia.CardSystem.Role.Entity;
using TordeNia.CardSystem.Role.WebUI;
using TordeNia.Common;

namespace PELVOTO.WebUI.Business.ParkInOutBlackList
{
    public partial class ParkInOutBlackEdit : BasePage
    {
        public string BeginTime;
        public string EndTime;

        protected void Page_Load(object sender, EventArgs e)
        {
            DateTime dt = DateTime.Now;
            // Both use the yyyy-MM-dd HH:mm:ss format, and AddYears keeps the time of day.
            BeginTime = dt.ToString("yyyy-MM-dd HH:mm:ss");
            EndTime = dt.AddYears(1).ToString("yyyy-MM-dd HH:mm:ss");
        }
    }
}
