<%@ Page Language="C#" Inherits="tordenia.CATone.Web.LP.LicensePlateBind" %>
<%@ Register Assembly="tordenia.CATone.Web.Controls" Namespace="tordenia.CATone.Web.Controls" TagPrefix="td" %>
<%@ Register TagPrefix="uc" TagName="AreaSelector" Src="~/Controls/AreaSelector.ascx" %>
<%@ Register TagPrefix="uc" TagName="CardBind" Src="~/Controls/CardBind.ascx" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>绑定车牌</title></head>
<body>
<form id="form1" runat="server">
<td:TordeniaToolbar ID="ucPageHeader" runat="server" Title="绑定车牌" />
<uc:AreaSelector ID="ucAreaSelector" runat="server" />
<uc:CardBind ID="ucCardBind" runat="server" />
</form>
</body>
</html>
