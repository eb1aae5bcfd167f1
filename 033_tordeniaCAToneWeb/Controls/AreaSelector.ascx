<%@ Control Language="C#" Inherits="tordenia.CATone.Web.Controls.AreaSelector" %>
<input type="hidden" id="<%= ClientID %>_parkId" value="<%= ParkID %>" />
