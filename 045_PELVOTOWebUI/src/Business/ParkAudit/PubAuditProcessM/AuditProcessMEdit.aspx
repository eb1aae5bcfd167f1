<%@ Page Language="C#" AutoEventWireup="true" Inherits="PELVOTO.WebUI.Business.ParkAudit.PubAuditProcessM.AuditProcessMEdit" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>AuditProcessMEdit</title></head>
<body>
<form id="form1" runat="server">
</form>
</body>
</html>
