<%@ Page Language="C#" Inherits="tordenia.CATone.Web.Businesses.Login" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>商户登录</title></head>
<body>
<form id="form1" runat="server">
<input type="hidden" name="redirectUrl" value="<%: RedirectUrlOnLoginSuccess %>" />
<asp:DropDownList ID="ddlAreaList" runat="server" />
<asp:TextBox ID="txtAreaName" runat="server" />
<input type="text" name="userId" id="txtUserId" placeholder="商户编号" />
<input type="password" name="password" id="txtPassword" placeholder="密码" />
<input type="checkbox" name="remember" id="chkRemember" /><label for="chkRemember">记住我</label>
<input type="submit" name="btnLogin" id="btnLogin" value="登录" />
</form>
</body>
</html>
