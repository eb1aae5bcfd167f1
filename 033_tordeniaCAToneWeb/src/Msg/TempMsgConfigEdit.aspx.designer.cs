namespace tordenia.CATone.Web.Msg
{
    public partial class TempMsgConfigEdit
    {
        protected global::tordenia.CATone.Web.Controls.BreadcrumbNav breadcrumbNav;
    }
}
