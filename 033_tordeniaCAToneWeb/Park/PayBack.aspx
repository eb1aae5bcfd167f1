<%@ Page Language="C#" Inherits="tordenia.CATone.Web.Park.PayBack" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>缴费结果</title></head>
<body>
<form id="form1" runat="server">
<div id="divParkSuccess" runat="server" visible="false">缴费成功</div>
<div id="divParkFailed" runat="server" visible="false">缴费失败</div>
</form>
</body>
</html>
