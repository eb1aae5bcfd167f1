/*
 * Page class derived from BusniessPageBase whose load handler is empty, so it runs only inherited
 * behavior.
 */
using tordenia.CATone.Common;
using tordenia.CATone.WSModel;
using tordenia.CATone.WSProxy;
using tordenia.Util;
using System;
namespace tordenia.CATone.Web.Businesses
{
    public class ChangePassword : BusniessPageBase
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}
