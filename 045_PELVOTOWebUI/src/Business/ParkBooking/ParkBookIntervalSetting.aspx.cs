/*
 * Code-behind for a page derived from PageBase. Its Page_Load handler is empty, so no server-side
 * work runs when the page loads.
 */
using System;
using PELVOTO.WebUI.Base;
using TordeNia.Common;
using System.Data.SqlClient;
using Newtonsoft.Json;
using PELVOTO.Common;
using Newtonsoft.Json.Converters;


namespace PELVOTO.WebUI.Business.ParkBooking
{
    public partial class ParkBookIntervalSetting : PageBase
    {
        #region 页面加载时

        protected void Page_Load(object sender, EventArgs e)
        {
            
        }

        #endregion
    }
}
