<%@ Page Language="C#" AutoEventWireup="true" Inherits="PELVOTO.WebUI.Monitor.ParkDeviceInfo" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>ParkDeviceInfo</title></head>
<body>
<form id="form1" runat="server">
</form>
</body>
</html>
