namespace PELVOTO.WebUI.Report.Customization.Charge
{
	public partial class StoredCardChargeDetailPrint
	{
		protected global::System.Web.UI.HtmlControls.HtmlHead Head1;

		protected global::System.Web.UI.HtmlControls.HtmlForm form1;

		protected global::System.Web.UI.HtmlControls.HtmlTextArea HiddenField1;
	}
}
