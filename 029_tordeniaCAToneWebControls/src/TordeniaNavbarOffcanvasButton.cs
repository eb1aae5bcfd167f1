/*
 * Renders a navbar button that opens an offcanvas panel. The link points at #OffcanvasClientID and
 * carries the data-am-offcanvas attribute, so no Url, click handler, target or CssClass from the
 * base button is written.
 */
using tordenia.CATone.Common;
using System.Web.UI;

namespace tordenia.CATone.Web.Controls
{
    //工具栏的偏移面板按钮
    [ToolboxData("<{0}:TordeniaNavbarOffcanvasButton runat=server></{0}:TordeniaNavbarOffcanvasButton>")]
    [ParseChildren(false)]
    public class TordeniaNavbarOffcanvasButton : TordeniaNavbarButton
    {
        //面板ClientID
        public string OffcanvasClientID { set; get; }

        public TordeniaNavbarOffcanvasButton() { }

        public override void RenderElement(HtmlTextWriter w)
        {
            w.Write("<a href=\"#{0}\" data-am-offcanvas>", this.OffcanvasClientID);

                w.Write("<span class=\"{0}\"></span>", IconClass);
                w.Write("<span class=\"am-navbar-label\">{0}</span>", Text);

            w.Write("</a>");
        }
    }
}
