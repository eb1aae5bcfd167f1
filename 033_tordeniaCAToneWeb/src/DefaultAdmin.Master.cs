/*
 * Code-behind for the admin master page: it declares the head, the form and the two content
 * placeholders that content pages fill, and does nothing on load.
 */
using System;

namespace tordenia.CATone.Web
{
    public class DefaultAdmin : System.Web.UI.MasterPage
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }

        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected System.Web.UI.WebControls.ContentPlaceHolder head;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.WebControls.ContentPlaceHolder ContentPlaceHolder1;
    }
}
