<%@ Control Language="C#" Inherits="tordenia.CATone.Web.Controls.UserRegister" %>
<div class="register">
  <input type="text" name="mobile" id="txtRegisterMobile" placeholder="手机号" />
  <input type="password" name="password" id="txtRegisterPassword" placeholder="密码" />
  <input type="text" name="verificationCode" id="txtRegisterVerificationCode" />
  <asp:Image ID="imgVerificationCodeImage" runat="server" />
  <input type="submit" name="btnRegister" id="btnRegister" value="注册" />
</div>
