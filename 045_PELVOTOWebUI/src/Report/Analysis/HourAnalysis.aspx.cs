/*
 * Analysis report page code-behind on PageBase; its load handler does no server-side work.
 */
using System;
using PELVOTO.BLL;
using PELVOTO.WebUI.Base;
using TordeNia.CardSystem.Function;

namespace PELVOTO.WebUI.Report.Analysis
{
    public partial class HourAnalysis : PageBase
    {
      
        protected void Page_Load(object sender, EventArgs e)
        {
            
        }
    }
}
