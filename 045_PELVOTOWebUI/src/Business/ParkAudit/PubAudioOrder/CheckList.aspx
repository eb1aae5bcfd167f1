<%@ Page Language="C#" AutoEventWireup="true" Inherits="PELVOTO.WebUI.Business.ParkAudit.PubAudioOrder.CheckList" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>CheckList</title></head>
<body>
<form id="form1" runat="server">
</form>
</body>
</html>
