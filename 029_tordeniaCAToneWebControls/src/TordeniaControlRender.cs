/*
 * Writes the HTML markup of toolbar and navbar buttons as anchor tags. Render hands the writer to
 * the control's own RenderElement, while the two RenderElement overloads build the anchor for a
 * toolbar menu item and for a navbar button.
 */
using System.Linq;
using System.Text;
using System.Web.UI;

using tordenia.CATone.Common;

namespace tordenia.CATone.Web.Controls
{
    //控件渲染类
    internal static class TordeniaControlRender
    {
        internal static void Render(System.Web.UI.HtmlTextWriter writer, ITordeniaControl control)
        {
            control.RenderElement(writer);
        }
        #region TordeniaToolbarMenuItem、TordeniaToolbarDropdownMenuItem、TordeniaToolbarDropdownMenu、TordeniaToolbarTarget
        public static void RenderElement(TordeniaToolbarMenuItem item, HtmlTextWriter w)
        {
            System.Text.StringBuilder target = new System.Text.StringBuilder();
            // The target attribute is omitted for Undefined, uses UrlTargetID for Defined, and is
            // _blank for any other value; for example, Defined with UrlTargetID "main" gives
            // target='main'.
            target.Append(item.UrlTarget == UrlTarget.Undefined ? "" : string.Format(" target='{0}'", item.UrlTarget == UrlTarget.Defined ? item.UrlTargetID : "_blank"));
            target.Append(string.IsNullOrEmpty(item.CssClass) ? "" : string.Format(" class='{0}'", item.CssClass));

            // Placeholder {5} holds the optional target and class attributes. An empty Url falls
            // back to a no-op javascript link; otherwise it goes through AppUtil.ResolveUrl.
            w.Write("<a id=\"{0}\" href=\"{1}\" onclick=\"{2}\" {5}><i class=\"{3}\"></i> {4}</a>",
                item.ButtonClientID,
                string.IsNullOrEmpty(item.Url) ? "javascript:void(0);" : AppUtil.ResolveUrl(item.Url),
                item.OnClientClick,
                item.HideIcon?string.Empty: item.IconClass,
                item.HideText ? string.Empty : item.Text,
                target
                );
        }



        #endregion

        #region TordeniaNavbarButton、TordeniaNavbarOffcanvasButton、TordeniaNavbar
        public static void RenderElement(TordeniaNavbarButton item, HtmlTextWriter w)
        {
             System.Text.StringBuilder target = new System.Text.StringBuilder();
            target.Append(item.UrlTarget == UrlTarget.Undefined ? "" : string.Format("target='{0}'", item.UrlTarget == UrlTarget.Defined ? item.UrlTargetID : "_blank"));
            target.Append(string.IsNullOrEmpty(item.CssClass) ? "" : string.Format(" class='{0}'", item.CssClass));

             // Unlike the toolbar overload, the icon and label are written as separate spans after
             // the opening tag, and neither can be hidden.
             w.Write("<a id=\"{0}\" href=\"{1}\" onclick=\"{2}\" {3}>",
                item.ButtonClientID,
                string.IsNullOrEmpty(item.Url) ? "javascript:void(0);" : AppUtil.ResolveUrl(item.Url),
                item.OnClientClick,
                target
                );

                w.Write("<span class=\"{0}\"></span>", item.IconClass);
                w.Write("<span class=\"am-navbar-label\">{0}</span>", item.Text);
                w.Write("</a>");
        }


        #endregion

    }
}
