<%@ Page Language="C#" Inherits="tordenia.CATone.Web.Admin.Default" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>管理控制台</title></head>
<body>
<form id="form1" runat="server">
</form>
</body>
</html>
