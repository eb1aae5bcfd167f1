<%@ Page Language="C#" Inherits="tordenia.CATone.Web.Users.RegisterFinish" %>
<%@ Register TagPrefix="uc" TagName="AreaEdit" Src="~/Controls/AreaEdit.ascx" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>注册成功</title></head>
<body>
<form id="form1" runat="server">
<p>注册成功</p>
<uc:AreaEdit ID="ucAreaEdit" runat="server" />
</form>
</body>
</html>
