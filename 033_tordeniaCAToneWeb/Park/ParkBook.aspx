<%@ Page Language="C#" Inherits="tordenia.CATone.Web.Park.ParkBook" %>
<%@ Register Assembly="tordenia.CATone.Web.Controls" Namespace="tordenia.CATone.Web.Controls" TagPrefix="td" %>
<%@ Register TagPrefix="uc" TagName="AreaSelector" Src="~/Controls/AreaSelector.ascx" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>停车预约</title></head>
<body>
<form id="form1" runat="server">
<td:TordeniaToolbar ID="ucPageHeader" runat="server" Title="停车预约">
<td:TordeniaToolbarMenuItem ID="btnMap" runat="server" />
<td:TordeniaToolbarMenuItem ID="btnBind" runat="server" />
</td:TordeniaToolbar>
<uc:AreaSelector ID="ucAreaSelector" runat="server" />
<% if (BookingOrder != null) { %>
<div id="divBookingOrder"><span id="lblOrderNo"><%: BookingOrder.OrderNo %></span>
<img id="imgQRCode" src="<%= ResolveUrl("~/images/BarCode/Booking/" + BookingOrder.OrderNo + ".jpg") %>" /></div>
<% } %>
<% if (!string.IsNullOrEmpty(ErrMsg)) { %><div id="divErrMsg"><%: ErrMsg %></div><% } %>
</form>
</body>
</html>
