/*
 * Reads the typeid, id and pid query values and redirects to the edit page chosen by typeid,
 * forwarding all three plus a random dc value.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;

namespace PELVOTO.WebUI.Deploy.Forms
{
    public partial class Route : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // For example, id=5, typeid=200 and pid=3 produce
            // "?id=5&typeid=200&pid=3&dc=<random>", which is appended to EditController.aspx.
            var str = "?id={0}&typeid={1}&pid={2}&dc={3}";
            int typeId = 0;
            int parentId = 0;
            int id = 0;
            // TryParse yields 0 for a missing or non-numeric value. A missing typeid therefore
            // matches no branch.
            int.TryParse(Request["typeid"], out typeId);
            int.TryParse(Request["id"], out id);
            int.TryParse(Request["pid"], out parentId);
            var q = string.Format(str, id, typeId, parentId, new Random().Next());

            // Response.Redirect(url) ends the response, so only one target is reached. A typeid
            // matching none of these branches leaves the page to render normally.
            if (typeId == 100)
                Response.Redirect("WorkstationEdit.aspx" + q);
            if (typeId == 200)
                Response.Redirect("EditController.aspx" + q);
            if (typeId == 500)
                Response.Redirect("CounterEdit.aspx" + q);
            if (typeId == 1310)
                Response.Redirect("VirtualNodeEdit.aspx" + q);
            if (typeId == 1200)
                Response.Redirect("SelfServiceEdit.aspx" + q);
            if (typeId == 2200)
                Response.Redirect("CardReaderEdit.aspx" + q);
            if (typeId == 1100)
                Response.Redirect("EditTollDevice.aspx" + q);
            if (typeId == 1400)
                Response.Redirect("EditPrinter.aspx" + q);
            if (typeId == 600)
                Response.Redirect("EditLED.aspx" + q);
        }
    }
}
