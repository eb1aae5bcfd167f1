namespace tordenia.CATone.Web.Msg
{
    public partial class MsgSearch
    {
        protected global::tordenia.CATone.Web.Controls.TordeniaToolbar ucPageHeader;

        protected global::tordenia.CATone.Web.Controls.NoRecord divEmpty;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divMsgList;
    }
}
