<%@ Page Language="C#" AutoEventWireup="true" Inherits="PELVOTO.WebUI.Report.Customization.Day.DayDalroVia" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>DayDalroVia</title></head>
<body>
<form id="form1" runat="server">
<textarea id="HiddenField1" runat="server"></textarea>
<%= ContentItems %>
<%= CurrencyUnitType %>
<%= PayCurrencyUnit %>
</form>
</body>
</html>
