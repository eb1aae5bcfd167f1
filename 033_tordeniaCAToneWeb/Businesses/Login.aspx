<%@ Page Language="C#" Inherits="tordenia.CATone.Web.Businesses.Login" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>商户登录</title></head>
<body>
<form id="form1" runat="server">
<asp:DropDownList ID="ddlAreaList" runat="server" />
<asp:TextBox ID="txtAreaName" runat="server" />
</form>
</body>
</html>
