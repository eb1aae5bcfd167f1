<%@ Control Language="C#" Inherits="tordenia.CATone.Web.Controls.AreaEdit" %>
<%@ Register TagPrefix="uc" TagName="OrganizationDropdownList" Src="~/Controls/OrganizationDropdownList.ascx" %>
<div class="areaedit">
  <input type="hidden" id="<%= ClientID %>_userId" value="<%= UserID %>" />
  <uc:OrganizationDropdownList ID="organizationDropdownList" runat="server" />
  <asp:DropDownList ID="ddlEInvoicePlatformType" runat="server" />
  <asp:DropDownList ID="ddlEInvoiceTaxDiskType" runat="server" />
  <asp:DropDownList ID="ddlNuoNuoEInvoiceType" runat="server" />
  <asp:DropDownList ID="ddlEInvoiceSpecificFactor" runat="server" />
</div>
