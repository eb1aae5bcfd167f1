/*
 * Main page for logged-in users; on every request an admin user is sent on to the default page.
 */
using System;
using tordenia.CATone.Common;
using tordenia.CATone.Web.Controls;
using tordenia.Util;

namespace tordenia.CATone.Web
{
    public class Main : PageBase
    {
        protected TordeniaToolbar ucPageHeader;
        protected TordeniaToolbarMenuItem btnScan;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (AppUtil.IsAdmin)
            {
                AppUtil.GotoDefaultPage(true);
            }
        }
    }
}
