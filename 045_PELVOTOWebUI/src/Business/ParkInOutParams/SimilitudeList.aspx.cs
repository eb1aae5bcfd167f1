/*
 * A page class with no members of its own, so all of its behavior is inherited from BasePage.
 */
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace PELVOTO.WebUI.Business.ParkInOutParams
{
    public class SimilitudeList : TordeNia.CardSystem.Role.WebUI.BasePage
    {
    }
}
