<%@ Page Language="C#" AutoEventWireup="true" Inherits="PELVOTO.WebUI.Report.LCD.LCDChargeTotal" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>LCDChargeTotal</title></head>
<body>
<form id="form1" runat="server">
</form>
</body>
</html>
