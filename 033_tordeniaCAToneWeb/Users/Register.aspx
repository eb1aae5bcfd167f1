<%@ Page Language="C#" Inherits="tordenia.CATone.Web.Users.Register" %>
<%@ Register TagPrefix="uc" TagName="BreadcrumbNav" Src="~/Controls/BreadcrumbNav.ascx" %>
<%@ Register TagPrefix="uc" TagName="UserRegister" Src="~/Controls/UserRegister.ascx" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>注册</title></head>
<body>
<form id="form1" runat="server">
<uc:BreadcrumbNav ID="breadcrumbNav" runat="server" />
<uc:UserRegister ID="ucUserRegister" runat="server" />
</form>
</body>
</html>
