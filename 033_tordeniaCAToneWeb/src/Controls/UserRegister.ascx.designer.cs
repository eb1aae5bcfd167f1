namespace tordenia.CATone.Web.Controls
{
    public partial class UserRegister
    {
        protected global::System.Web.UI.WebControls.Image imgVerificationCodeImage;
    }
}
