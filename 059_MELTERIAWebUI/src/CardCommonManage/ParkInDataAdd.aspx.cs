/*
 * Page code-behind with an empty Page_Load; it only declares the form1 field so the markup's form
 * control binds to it.
 */
using System;





using TordeNia.CardSystem.Role.WebUI;
 

using MELTERIA.Entity;


using MELTERIA.Unity;

namespace MELTERIA.WebUI.CardCommonManage
{
    public partial class ParkInDataAdd : BasePage
    {
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
