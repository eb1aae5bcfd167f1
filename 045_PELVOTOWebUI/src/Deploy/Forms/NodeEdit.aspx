<%@ Page Language="C#" AutoEventWireup="true" Inherits="PELVOTO.WebUI.Deploy.Forms.NodeEdit" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>NodeEdit</title></head>
<body>
<form id="form1" runat="server">
<asp:TextBox ID="No" runat="server" />
<asp:TextBox ID="Address" runat="server" />
<asp:TextBox ID="Remark" runat="server" />
<asp:Button ID="btnSave" runat="server" OnClick="btnSave_Click" />
<%= ID %>
</form>
</body>
</html>
