<%@ Page Language="C#" Inherits="tordenia.CATone.Web.ThirdPartyAuthPage" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>ThirdPartyAuthPage</title></head>
<body>
<form id="form1" runat="server">
<%= ValidStatus %>
<%= AuthorizeLink %>
</form>
</body>
</html>
