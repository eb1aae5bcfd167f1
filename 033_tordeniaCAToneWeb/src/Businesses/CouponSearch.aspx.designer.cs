namespace tordenia.CATone.Web.Businesses
{
    public partial class CouponSearch
    {
        protected global::tordenia.CATone.Web.Controls.TordeniaToolbar ucPageHeader;

        protected global::System.Web.UI.WebControls.DropDownList ddlDiscountTypeList;

        protected global::System.Web.UI.WebControls.TextBox txtBarcode;

        protected global::System.Web.UI.WebControls.TextBox txtDiscountName;

        protected global::System.Web.UI.WebControls.TextBox txtStartExpiryDate;

        protected global::System.Web.UI.WebControls.TextBox txtEndExpiryDate;

        protected global::System.Web.UI.WebControls.TextBox txtStartPrintTime;

        protected global::System.Web.UI.WebControls.TextBox txtEndPrintTime;

        protected global::System.Web.UI.WebControls.LinkButton btnSearch;

        protected global::System.Web.UI.WebControls.LinkButton btnReset;

        protected global::tordenia.CATone.Web.Controls.TordeniaGridView gvList;
    }
}
