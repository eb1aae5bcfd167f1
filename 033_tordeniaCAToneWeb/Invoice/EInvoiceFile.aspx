<%@ Page Language="C#" Inherits="tordenia.CATone.Web.Invoice.EInvoiceFile" %>
<%@ Register Assembly="tordenia.CATone.Web.Controls" Namespace="tordenia.CATone.Web.Controls" TagPrefix="td" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>电子发票</title></head>
<body>
<form id="form1" runat="server">
<asp:ScriptManager ID="ScriptManager1" runat="server" />
<td:TordeniaToolbar ID="ucPageHeader" runat="server" Title="电子发票">
<td:TordeniaToolbarMenuItem ID="btnCouponPrint" runat="server" />
<td:TordeniaToolbarMenuItem ID="btnViewFileFirst" runat="server" />
<td:TordeniaToolbarMenuItem ID="btnViewFile" runat="server" />
</td:TordeniaToolbar>
<div><%= EInvoiceCode %> <%= EInvoiceNumber %> <%= Xfmc %> <%= Gfmc %> <%= Amount %> <%= UpdateTime %></div>
</form>
</body>
</html>
