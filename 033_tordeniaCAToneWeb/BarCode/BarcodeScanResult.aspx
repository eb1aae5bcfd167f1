<%@ Page Language="C#" Inherits="tordenia.CATone.Web.BarCode.BarcodeScanResult" %>
<%@ Register Assembly="tordenia.CATone.Web.Controls" Namespace="tordenia.CATone.Web.Controls" TagPrefix="td" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>扫码结果</title></head>
<body>
<form id="form1" runat="server">
<td:TordeniaToolbar ID="ucPageHeader" runat="server" Title="扫码结果" />
<div id="divResult" runat="server" class="scan-result"></div>
</form>
</body>
</html>
