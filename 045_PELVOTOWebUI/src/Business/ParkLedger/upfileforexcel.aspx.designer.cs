namespace PELVOTO.WebUI.Business.ParkLedger
{
    public partial class upfileforexcel
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm frmUpload;

        protected global::System.Web.UI.HtmlControls.HtmlInputFile File1;
    }
}
