<%@ Page Language="C#" AutoEventWireup="true" Inherits="PELVOTO.WebUI.Business.ParkTariffD.CustomTariff" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>CustomTariff</title></head>
<body>
<form id="form1" runat="server">
</form>
</body>
</html>
