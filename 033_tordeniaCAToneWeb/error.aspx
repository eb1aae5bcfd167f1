<%@ Page Language="C#" %>
<%@ Register Assembly="tordenia.CATone.Web.Controls" Namespace="tordenia.CATone.Web.Controls" TagPrefix="td" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>错误</title></head>
<body>
<form id="form1" runat="server">
<td:TordeniaToolbar ID="ucPageHeader" runat="server" Title="错误" />
<div id="divError"><%: string.IsNullOrEmpty(Request.QueryString["msg"]) ? "错误代码：" + Request.QueryString["code"] : Request.QueryString["msg"] %></div>
</form>
</body>
</html>
