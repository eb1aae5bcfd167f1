/*
 * Passes the signed-in user's ID, mobile number and park ID from the page base to both the area
 * selector and the card binding user controls, once on the first load.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using tordenia.CATone.Common;
using tordenia.CATone.Web.Controls;
using tordenia.CATone.WSModel;
using tordenia.CATone.WSProxy;
using tordenia.Util;

namespace tordenia.CATone.Web.Card
{
    public class CardBind : PageBase
    {
        protected AreaSelector ucAreaSelector;
        protected tordenia.CATone.Web.Controls.CardBind ucCardBind;

        protected void Page_Load(object sender, EventArgs e)
        {
            // These values are set only on the first request; on postbacks nothing is assigned
            // here.
            if (!this.IsPostBack)
            {
                // UserID is converted to text because both controls take it as a string.
                this.ucAreaSelector.UserID = this.UserID.ToString();
                this.ucAreaSelector.Mobile = this.Mobile;
                this.ucAreaSelector.ParkID = this.ParkID;

                this.ucCardBind.UserID = this.UserID.ToString();
                this.ucCardBind.Mobile = this.Mobile;
                this.ucCardBind.ParkID = this.ParkID;
            }
        }
    }
}
