namespace tordenia.CATone.Web.Businesses
{
    public partial class CouponIssue
    {
        protected global::tordenia.CATone.Web.Controls.TordeniaToolbar ucPageHeader;

        protected global::tordenia.CATone.Web.Controls.TordeniaToolbarMenuItem btnCouponPrint;

        protected global::System.Web.UI.WebControls.TextBox txtDiscountName;

        protected global::System.Web.UI.WebControls.TextBox txtHeader;

        protected global::System.Web.UI.WebControls.TextBox txtRemark;

        protected global::System.Web.UI.WebControls.TextBox txtExpiryDate;

        protected global::System.Web.UI.HtmlControls.HtmlInputText hourSet;

        protected global::System.Web.UI.HtmlControls.HtmlInputText miniteSet;

        protected global::System.Web.UI.WebControls.TextBox txtIssueNum;

        protected global::System.Web.UI.WebControls.TextBox txtUsageCount;
    }
}
