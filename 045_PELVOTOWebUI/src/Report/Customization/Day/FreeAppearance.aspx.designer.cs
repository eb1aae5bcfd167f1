namespace PELVOTO.WebUI.Report.Customization.Day
{
    public partial class FreeAppearance
    {
        /// <summary>
        /// Head1 控件
        /// </summary>
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;

        /// <summary>
        /// form1 控件
        /// </summary>
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        /// <summary>
        /// HiddenField1 控件
        /// </summary>
        protected global::System.Web.UI.HtmlControls.HtmlTextArea HiddenField1;
    }
}
