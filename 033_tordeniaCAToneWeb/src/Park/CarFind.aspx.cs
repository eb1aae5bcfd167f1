/*
 * On the first request, looks up the cached area parameters for the current ParkID and hides the
 * page header for WeChat and Alipay clients.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using tordenia.Util;
using tordenia.CATone.WSModel;
using tordenia.CATone.Web.Controls;
using tordenia.CATone.Common;
namespace tordenia.CATone.Web.Park
{
    public partial class CarFind : PageBase
    {
        /// <summary>
        /// Gets/Sets Area Params
        /// </summary>
        protected AreaParamsModel AreaParams { get; set; }

        /// <summary>
        /// Page_Load
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
              
                // AreaParams stays null when ParkID is -1 or below and on every postback, since
                // the property is not persisted.
                if (ParkID > -1)
                {
                    this.AreaParams = AppUtil.GetAreaFromCache(ParkID);
                }

                if (ClientSystem == ClientSystem.WeChat || ClientSystem == ClientSystem.Alipay)
                {
                    ucPageHeader.Visible = false;
                }
             
            }
        }

    }

}
