namespace tordenia.CATone.Web.Guest
{
    public partial class VisitorOrderAdd
    {
        protected global::tordenia.CATone.Web.Controls.TordeniaToolbar ucPageHeader;

        protected global::tordenia.CATone.Web.Controls.TordeniaToolbarMenuItem TordeniaToolbarMenuItem1;

        protected global::tordenia.CATone.Web.Controls.AreaSelector ucAreaSelector;

        protected global::tordenia.CATone.Web.Controls.FaceRecognition ucFaceRecognition;
    }
}
