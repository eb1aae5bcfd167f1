/*
 * Only on the first request, loads the maximum allowed booking count into a public field the page
 * can render. Postbacks leave the field at 0.
 */
using System;
using TordeNia.CardSystem.Function;
using PELVOTO.Entity;
using PELVOTO.BLL;
using PELVOTO.WebUI.Base;
using TordeNia.CardSystem.Role.WebUI;
using PELVOTO.WebUI.Business.ParkArea;

namespace PELVOTO.WebUI.Business.ParkBooking
{
    public partial class ParkBookIntervalEdit : BasePage
    {
        /// <summary>
        /// 最大允许添加预约次数
        /// </summary>
        public int MaxAvailibleCount = 0;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                var service = new PELVOTO.WebUI.Business.ParkArea.Service();
                // Count is read through dynamic, so a result without that member fails only at
                // runtime.
                MaxAvailibleCount = ((dynamic)service.GetMaxAvailibleCount()).Count;
            }
        }
    }
}
