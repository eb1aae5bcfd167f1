<%@ Page Language="C#" AutoEventWireup="true" Inherits="TordeNia.CardSystem.Role.WebUI.WebManage.Logon" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>Logon</title></head>
<body>
<form method="post" action="Logon.aspx">
  <input type="text" name="username" />
  <input type="password" name="psw" />
  <input type="submit" value="Logon" />
</form>
<div id="msg" runat="server"></div>
</body>
</html>
