<%@ Control Language="C#" Inherits="tordenia.CATone.Web.Controls.BreadcrumbNav" %>
<div id="divBreadcrumb" runat="server"></div>
