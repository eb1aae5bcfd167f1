/*
 * Page code-behind deriving from BasePage whose Page_Load is empty, so the page does no
 * server-side work of its own on load.
 */
using System;


using System.Web;
using System.Web.Services;
using System.Web.UI;
using System.Web.UI.HtmlControls;


using TordeNia.CardSystem.Role.WebUI;

using TordeNia.CardSystem.Function;


using MELTERIA.Entity;
using MELTERIA.BLL;
using MELTERIA.Unity.Common;
namespace MELTERIA.WebUI.FingerCtrl
{
    public partial class TimeGrantManage : BasePage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            
        }

      
      
        
        
    }
}
