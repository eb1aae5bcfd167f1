<%@ Page Language="C#" AutoEventWireup="true" Inherits="PELVOTO.WebUI.Business.ParkMonthPreferential.MonthPreferentialList" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>MonthPreferentialList</title></head>
<body>
<form id="form1" runat="server">
<%= Preferential %>
</form>
</body>
</html>
