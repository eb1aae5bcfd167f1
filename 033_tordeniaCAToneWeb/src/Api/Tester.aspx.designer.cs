namespace tordenia.CATone.Web.Api
{
    public partial class Tester
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.WebControls.DropDownList ddlInterfaceTypes;

        protected global::System.Web.UI.WebControls.TextBox txtTestAddress;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divUserAuth;

        protected global::System.Web.UI.WebControls.TextBox txtUserID;

        protected global::System.Web.UI.WebControls.TextBox txtAppKey;

        protected global::System.Web.UI.WebControls.TextBox txtParkID;

        protected global::System.Web.UI.WebControls.TextBox txtMethod;

        protected global::System.Web.UI.WebControls.TextBox txtData;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divQueryFormat;

        protected global::System.Web.UI.WebControls.TextBox txtRowIndex;

        protected global::System.Web.UI.WebControls.TextBox txtPageSize;

        protected global::System.Web.UI.WebControls.TextBox txtTimeout;

        protected global::System.Web.UI.WebControls.Button btnExecute;

        protected global::System.Web.UI.WebControls.TextBox txtRequestData;

        protected global::System.Web.UI.WebControls.TextBox txtResponseData;
    }
}
