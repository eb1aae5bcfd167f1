/*
 * Tariff edit page that exposes the Parking EachVehicleModelSet24H flag to its markup; its
 * Page_Load does nothing.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using PELVOTO.BLL;

namespace PELVOTO.WebUI.Business.Tariff
{  
    public class TariffMEdit : TordeNia.CardSystem.Role.WebUI.BasePage
    {
        
        /// <summary>
        /// 各车型24时开关//true:开
        /// </summary>
        protected bool EachVehicleModelSet24H
        {
            get
            {
                // The setting is looked up on every read rather than cached. The flag is true only
                // when the setting exists and its ItemValue is exactly "1", so "true" or " 1"
                // reads as false.
                var EachVehicleModelSet24H = Sys_InfoSet.Instance().GetModelByItemName("Parking", "EachVehicleModelSet24H");
                return EachVehicleModelSet24H != null && "1".Equals(EachVehicleModelSet24H.ItemValue);
            }
        }



        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
