/*
 * A PageNavigator subclass whose three constructors each forward to the matching base constructor.
 * Each then sets right alignment and UL-list output.
 */
namespace tordenia.CATone.Web.Controls
{
    using tordenia.Util;
    using System.Web;
    using System.Web.SessionState;

    public class TordeniaPageNavigator : PageNavigator
    {
        public TordeniaPageNavigator()
        {
            // These defaults are assigned after the base constructor has run, so they replace
            // whatever it set.
            base.Align = PageNavigatorAlign.Right;
            base.HtmlType = PageNavigatorHtmlType.UL;
        }

        public TordeniaPageNavigator(object dataSource) : base(dataSource)
        {
            base.Align = PageNavigatorAlign.Right;
            base.HtmlType = PageNavigatorHtmlType.UL;
        }

        public TordeniaPageNavigator(object dataSource, int pageNo) : base(dataSource, pageNo)
        {
            base.Align = PageNavigatorAlign.Right;
            base.HtmlType = PageNavigatorHtmlType.UL;
        }
    }
}
