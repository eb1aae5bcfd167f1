/*
 * Page class with an empty load handler; it adds no behaviour beyond its base page.
 */
using System;
using PELVOTO.BLL;
using ALROREN.Center.Comm;

namespace PELVOTO.WebUI.Monitor
{
    public class OldAtmMonitor : PELVOTO.WebUI.Base.PageBase
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
