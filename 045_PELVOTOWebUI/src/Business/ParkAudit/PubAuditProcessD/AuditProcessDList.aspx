<%@ Page Language="C#" AutoEventWireup="true" Inherits="PELVOTO.WebUI.Business.ParkAudit.PubAuditProcessD.AuditProcessDList" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>AuditProcessDList</title></head>
<body>
<form id="form1" runat="server">
</form>
</body>
</html>
