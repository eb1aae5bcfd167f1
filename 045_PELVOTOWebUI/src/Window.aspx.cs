/*
 * Page code-behind whose load handler is empty; behaviour comes from BasePage.
 */
using TordeNia.CardSystem.Role.WebUI;

namespace PELVOTO.WebUI
{
    public class Window : BasePage
    {
        protected void Page_Load(object sender, System.EventArgs e)
        {
        }
    }
}
