<%@ Page Language="C#" AutoEventWireup="true" Inherits="PELVOTO.WebUI.Business.ParkAudit.PubAuditCheckPort.AuditCheckPortList" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>AuditCheckPortList</title></head>
<body>
<form id="form1" runat="server">
</form>
</body>
</html>
