<%@ Control Language="C#" Inherits="tordenia.CATone.Web.Controls.CardBind" %>
<div class="cardbind">
  <input type="hidden" id="<%= ClientID %>_userId" value="<%= UserID %>" />
  <input type="hidden" id="<%= ClientID %>_mobile" value="<%= Mobile %>" />
  <input type="hidden" id="<%= ClientID %>_parkId" value="<%= ParkID %>" />
</div>
