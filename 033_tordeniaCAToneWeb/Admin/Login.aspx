<%@ Page Language="C#" Inherits="tordenia.CATone.Web.Admin.Login" %>
<%@ Register TagPrefix="uc" TagName="Login" Src="~/Controls/Login.ascx" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>管理员登录</title></head>
<body>
<form id="form1" runat="server">
<uc:Login ID="ucLogin" runat="server" LoginMethod="LoginAdminByComplex" />
</form>
</body>
</html>
