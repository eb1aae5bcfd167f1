/*
 * Report page code-behind whose load handler does nothing on any request.
 */
#region

using System;
using TordeNia.CardSystem.Role.WebUI;

#endregion

namespace PELVOTO.WebUI.Reports.V2.Analysis
{
    public class Amount : BasePage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}
