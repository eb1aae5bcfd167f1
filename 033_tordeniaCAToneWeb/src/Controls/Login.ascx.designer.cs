namespace tordenia.CATone.Web.Controls
{
    public partial class Login
    {
        protected global::System.Web.UI.WebControls.Image imgLoginVerificationCodeImage;

        protected global::System.Web.UI.WebControls.Image imgForgotVerificationCodeImage;

        protected global::tordenia.CATone.Web.Controls.UserRegister ucUserRegister;
    }
}
