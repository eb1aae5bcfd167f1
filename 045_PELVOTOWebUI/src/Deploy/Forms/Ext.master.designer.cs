namespace PELVOTO.WebUI.Deploy.Forms
{
    public partial class Ext
    {
        protected global::System.Web.UI.WebControls.ContentPlaceHolder head;

        protected global::System.Web.UI.WebControls.ContentPlaceHolder ContentPlaceHolder1;
    }
}
