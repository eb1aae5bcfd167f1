namespace PELVOTO.WebUI.Business.ParkAudit.PubAudioOrder
{
    public partial class Service
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
