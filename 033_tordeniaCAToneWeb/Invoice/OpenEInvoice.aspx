<%@ Page Language="C#" Inherits="tordenia.CATone.Web.Invoice.OpenEInvoice" %>
<%@ Register Assembly="tordenia.CATone.Web.Controls" Namespace="tordenia.CATone.Web.Controls" TagPrefix="td" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>开具电子发票</title></head>
<body>
<form id="form1" runat="server">
<td:TordeniaToolbar ID="ucPageHeader" runat="server" Title="开具电子发票">
<td:TordeniaToolbarMenuItem ID="btnOpenEInvoice" runat="server" />
</td:TordeniaToolbar>
<input type="hidden" id="hdOrderNos" value="<%= HttpUtility.HtmlAttributeEncode(OrderNos) %>" />
<input type="text" id="txtGfmc" value="<%= HttpUtility.HtmlAttributeEncode(DefaultGfmc) %>" />
<select id="ddlBuyerHistory"><% if (BuyerHistory != null) foreach (var buyer in BuyerHistory) { %><option value="<%= buyer.AutoID %>"><%= HttpUtility.HtmlEncode(buyer.Gfmc) %></option><% } %></select>
</form>
</body>
</html>
