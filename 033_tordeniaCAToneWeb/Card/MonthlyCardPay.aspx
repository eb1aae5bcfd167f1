<%@ Page Language="C#" Inherits="tordenia.CATone.Web.Card.MonthlyCardPay" %>
<%@ Register Assembly="tordenia.CATone.Web.Controls" Namespace="tordenia.CATone.Web.Controls" TagPrefix="td" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>月卡缴费</title></head>
<body>
<form id="form1" runat="server">
<td:TordeniaToolbar ID="ucPageHeader" runat="server" Title="月卡缴费" />
<asp:DropDownList ID="ddlCardList" runat="server" />
<div id="divAliPay" runat="server"></div>
<div id="divWxPay" runat="server"></div>
</form>
</body>
</html>
