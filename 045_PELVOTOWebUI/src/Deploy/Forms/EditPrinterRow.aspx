<%@ Page Language="C#" AutoEventWireup="true" Inherits="PELVOTO.WebUI.Deploy.Forms.EditPrinterRow" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>EditPrinterRow</title></head>
<body>
<form id="form1" runat="server">
</form>
</body>
</html>
