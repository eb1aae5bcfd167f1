<%@ Page Language="C#" AutoEventWireup="true" Inherits="PELVOTO.WebUI.CSReport" %>
<html><body><div id="msg" runat="server"></div></body></html>
