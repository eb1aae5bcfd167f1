/*
 * Prepares the login page on first load. For WX or Ali clients it first obtains a user access
 * token through the matching utility. It then picks where the embedded login control redirects
 * after success and hides registration for those clients. Finally it attaches a fresh verification
 * code image to the control.
 */
using tordenia.AlipayServices.User;
using tordenia.CATone.Common;
using tordenia.CATone.Web.Controls;
using tordenia.Util;
using tordenia.WXServices.User;
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;

namespace tordenia.CATone.Web
{
	public class Login : System.Web.UI.Page
	{
		protected HtmlForm form1;
		protected Controls.Login ucLogin;

		protected void Page_Load(object sender, EventArgs e)
		{
			if (!IsPostBack)
			{
				ClientSystem clientSystem = AppUtil.ClientSystem;
				switch (clientSystem)
				{
				case ClientSystem.WX:
					WXUserUtil.GetWXUserAccessToken();
					break;
				case ClientSystem.Ali:
					AlipayUserUtil.GetAlipayUserAccessToken();
					break;
				}
                // A stored PageBase.OldUrl always wins; only when it is null or empty does the
                // client type choose between the user main page and Main.aspx.
                if (!(PageBase.OldUrl == null || PageBase.OldUrl == ""))
                {
                    ucLogin.RedirectUrlOnLoginSuccess = PageBase.OldUrl;
                }
                else if (clientSystem == ClientSystem.WX || clientSystem == ClientSystem.Ali)
                {
                    ucLogin.RedirectUrlOnLoginSuccess = AppUtil.ResolveUrl("~/Users/UserMain.aspx");
                }
                else
                {
                    ucLogin.RedirectUrlOnLoginSuccess = AppUtil.ResolveUrl("~/Main.aspx");
                }
				if (clientSystem == ClientSystem.WX || clientSystem == ClientSystem.Ali)
				{
					ucLogin.HideRegisterButton = true;
				}
				try
				{
					// If generation throws, the error is logged and the control is left without a
					// verification image.
					ucLogin.VerificationCodeImage = VerificationCodeManager.GetManager().GenerateVerificationCode();
				}
				catch (Exception value)
				{
					Logger.GetRoot().Error("生成图形验证码时出现错误：", value);
					return;
				}
			}
		}
	}
}
