/*
 * Edit page code-behind on PageBase; its load handler does no server-side work.
 */
using System;
using PELVOTO.WebUI.Base;

namespace PELVOTO.WebUI.Business.ParkArming
{
    public partial class ParkArmingEdit : PageBase
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}
