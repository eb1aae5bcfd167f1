<%@ Control Language="C#" Inherits="tordenia.CATone.Web.Controls.OrganizationDropdownList" %>
<select id="<%= ClientID %>_organization"></select>
