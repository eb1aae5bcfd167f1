/*
 * Checks the admin login during page init and, when the check fails, redirects to the admin login
 * page before calling the base initialization.
 */
using System;

namespace tordenia.CATone.Common
{
    public class AdminPageBase : PageBase
    {
        protected override void OnInit(EventArgs e)
        {
            if (!UserUtil.CheckLoginAdmin())
            {
                AppUtil.RedirectLoginAdmin(true);
            }
            base.OnInit(e);
        }
    }
}
