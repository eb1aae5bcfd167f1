/*
 * Code-behind for the master page; its load handler is empty, so loading adds nothing beyond base
 * MasterPage behaviour.
 */
using tordenia.CATone.Common;
using tordenia.CATone.WSModel;
using System;
using System.Web;
using System.Web.UI.HtmlControls;
using tordenia.Util;
namespace tordenia.CATone.Web
{
    public partial class IntercomMaster : System.Web.UI.MasterPage
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
