<%@ Control Language="C#" Inherits="tordenia.CATone.Web.Controls.Login" %>
<div class="login">
  <input type="hidden" name="redirectUrl" value="<%: RedirectUrlOnLoginSuccess %>" />
  <input type="text" name="mobile" id="txtLoginMobile" placeholder="手机号" />
  <input type="password" name="password" id="txtLoginPassword" placeholder="密码" />
  <input type="text" name="verificationCode" id="txtLoginVerificationCode" />
  <asp:Image ID="imgLoginVerificationCodeImage" runat="server" />
  <% if (NeedValidateSmsOnLogin) { %><input type="text" name="smsCode" id="txtLoginSmsCode" placeholder="短信验证码" /><% } %>
  <input type="submit" name="btnLogin" id="btnLogin" value="登录" />
</div>
<div class="forgot" style="display:none">
  <asp:Image ID="imgForgotVerificationCodeImage" runat="server" />
</div>
