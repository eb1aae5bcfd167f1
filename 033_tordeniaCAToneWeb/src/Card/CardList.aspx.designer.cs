namespace tordenia.CATone.Web.Card
{
    public partial class CardList
    {
        protected global::tordenia.CATone.Web.Controls.TordeniaToolbar ucPageHeader;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divPageList;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divPageList4Admin;

        protected global::tordenia.CATone.Web.Controls.BreadcrumbNav breadcrumbNav;

        protected global::System.Web.UI.WebControls.TextBox txtSearchNo;

        protected global::System.Web.UI.WebControls.DropDownList ddlAreaList;

        protected global::System.Web.UI.WebControls.TextBox txtChargeTimeStart;

        protected global::System.Web.UI.WebControls.TextBox txtChargeTimeEnd;

        protected global::System.Web.UI.WebControls.LinkButton btnSearch;

        protected global::System.Web.UI.WebControls.LinkButton btnReset;

        protected global::System.Web.UI.WebControls.Label lblAmount;

        protected global::tordenia.CATone.Web.Controls.TordeniaGridView gvPageList;

        protected global::tordenia.CATone.Web.Controls.NoRecord divEmpty;
    }
}
