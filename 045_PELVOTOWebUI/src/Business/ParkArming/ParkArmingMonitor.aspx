<%@ Page Language="C#" AutoEventWireup="true" Inherits="PELVOTO.WebUI.Business.ParkArming.ParkArmingMonitor" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>ParkArmingMonitor</title></head>
<body>
<form id="form1" runat="server">
</form>
</body>
</html>
