/*
 * Page code-behind that sends the browser to PubSiteTreeManage.aspx on a first, non-postback load;
 * postbacks do nothing, and typeid1 is only a declared hidden-input field.
 */
using System;



using TordeNia.CardSystem.Role.WebUI;


using MELTERIA.Entity;


namespace MELTERIA.WebUI.CardCommonManage
{
    public partial class PubSiteManage : BasePage
    {
        protected System.Web.UI.HtmlControls.HtmlInputHidden typeid1;
        protected void Page_Load(object sender, EventArgs e)
        {
            if(!Page.IsPostBack)
            {
                Response.Redirect("/CardCommonManage/PubSiteTreeManage.aspx");
                IsPageAccess("12104000");
            }
           
        }

      
        
        
      
    }
}
