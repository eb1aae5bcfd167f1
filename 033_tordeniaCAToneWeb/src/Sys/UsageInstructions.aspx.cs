/*
 * Page whose code only hides the header toolbar on the first load for Android, iPhone and iPad
 * clients; postbacks leave it as it is.
 */
using System;

namespace tordenia.CATone.Web.Sys
{
    public partial class UsageInstructions : tordenia.CATone.Common.PageBase
    {
        protected override void OnInit(EventArgs e)
        {
            // Runs the base page initialisation with both flags false before any load handling.
            InitPage(e, false, false);
        }


        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                //窗口展示
                if (tordenia.Util.ClientSystem.Android == ClientSystem ||
                    tordenia.Util.ClientSystem.IPhone == ClientSystem ||
                    tordenia.Util.ClientSystem.IPad == ClientSystem
                   )
                {
                    ucPageHeader.Visible = false;
                }
            }
        }
    }
}
