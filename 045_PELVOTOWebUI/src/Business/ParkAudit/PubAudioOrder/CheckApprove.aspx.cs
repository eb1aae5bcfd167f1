/*
 * Code-behind for the audio order approval page. Its load handler is empty, so all behaviour comes
 * from BasePage.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using TordeNia.CardSystem.Role.WebUI;
using PELVOTO.Entity;
using Newtonsoft.Json;

namespace PELVOTO.WebUI.Business.ParkAudit.PubAudioOrder
{
    public class CheckApprove : BasePage
    {
        protected void Page_Load(object sender, EventArgs e)
        { 
           
        }
    }
}
