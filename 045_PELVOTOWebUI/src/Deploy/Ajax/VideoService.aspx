<%@ Page Language="C#" AutoEventWireup="true" Inherits="PELVOTO.WebUI.Deploy.Ajax.VideoService" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>VideoService</title></head>
<body>
<form id="form1" runat="server">
</form>
</body>
</html>
