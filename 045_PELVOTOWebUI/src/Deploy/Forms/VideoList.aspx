<%@ Page Language="C#" AutoEventWireup="true" Inherits="PELVOTO.WebUI.Deploy.Forms.VideoList" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>VideoList</title></head>
<body>
<form id="form1" runat="server">
<%= No %>
</form>
</body>
</html>
