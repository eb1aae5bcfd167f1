/*
 * Master page whose Page_Load does nothing. It only declares the head element and two content
 * placeholders, which content pages using this master fill with their own markup.
 */
using System;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using TordeNia.CardSystem.Function.Utils;
using TordeNia.CardSystem.Server;
using PELVOTO.BLL;
using PELVOTO.Entity;
namespace PELVOTO.WebUI.Business
{
    public class BusinessNoW3C : MasterPage
    {
        protected HtmlHead Head1;
        protected ContentPlaceHolder head;
        protected ContentPlaceHolder ContentPlaceHolder1;

        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}
