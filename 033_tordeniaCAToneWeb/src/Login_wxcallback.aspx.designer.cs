namespace tordenia.CATone.Web
{
    public partial class WXLoginCallback
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divErrMsg;

        protected global::System.Web.UI.HtmlControls.HtmlAnchor lnkLogin;
    }
}
