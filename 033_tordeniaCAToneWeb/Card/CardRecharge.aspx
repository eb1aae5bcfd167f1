<%@ Page Language="C#" Inherits="tordenia.CATone.Web.Card.CardRecharge" %>
<%@ Register Assembly="tordenia.CATone.Web.Controls" Namespace="tordenia.CATone.Web.Controls" TagPrefix="td" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>储值卡充值</title></head>
<body>
<form id="form1" runat="server">
<td:TordeniaToolbar ID="ucPageHeader" runat="server" Title="储值卡充值" />
<asp:DropDownList ID="ddlCardList" runat="server" />
<asp:DropDownList ID="ddlRechargeFixAmountList" runat="server" />
<div id="divAliPay" runat="server"></div>
<div id="divWxPay" runat="server"></div>
</form>
</body>
</html>
