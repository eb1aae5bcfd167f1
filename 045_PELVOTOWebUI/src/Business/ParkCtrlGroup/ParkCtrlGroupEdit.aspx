<%@ Page Language="C#" AutoEventWireup="true" Inherits="PELVOTO.WebUI.Business.ParkCtrlGroup.ParkCtrlGroupEdit" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>ParkCtrlGroupEdit</title></head>
<body>
<form id="form1" runat="server">
</form>
</body>
</html>
