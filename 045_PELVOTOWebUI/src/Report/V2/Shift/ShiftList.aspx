<%@ Page Language="C#" AutoEventWireup="true" Inherits="PELVOTO.WebUI.Report.V2.Shift.ShiftList" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>ShiftList</title></head>
<body>
<form id="form1" runat="server">
</form>
</body>
</html>
