/*
 * A page whose load handler is empty, so a request runs only the base Page behaviour.
 */
using System;
using tordenia.WXServices;
using tordenia.CATone.Common;
using tordenia.CATone.WSModel;
using tordenia.CATone.WSProxy;
using tordenia.os.CATone;
using tordenia.Util;
using tordenia.os.Util;

namespace tordenia.CATone.Web.Guest
{
    public class GuestBarcodeView : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}
