<%@ Page Language="C#" Inherits="tordenia.CATone.Web.Park.ParkPay" %>
<%@ Register Assembly="tordenia.CATone.Web.Controls" Namespace="tordenia.CATone.Web.Controls" TagPrefix="td" %>
<%@ Register TagPrefix="uc" TagName="MonthlyCardBind" Src="~/Controls/MonthlyCardBind.ascx" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>停车缴费</title></head>
<body>
<form id="form1" runat="server">
<td:TordeniaToolbar ID="ucPageHeader" runat="server" Title="停车缴费" />
<div id="divAliPay" runat="server"></div>
<div id="divWxPay" runat="server"></div>
<input type="hidden" id="hdStep" value="<%= Step %>" />
<input type="text" id="txtLicensePlate" value="<%: LicensePlate %>" />
<uc:MonthlyCardBind ID="ucMonthlyCardBind" runat="server" />
</form>
</body>
</html>
