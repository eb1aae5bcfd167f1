<%@ Page Language="C#" Inherits="tordenia.CATone.Web.Park.ParkBookSearch" %>
<%@ Register Assembly="tordenia.CATone.Web.Controls" Namespace="tordenia.CATone.Web.Controls" TagPrefix="td" %>
<%@ Register Src="~/Controls/BreadcrumbNav.ascx" TagName="BreadcrumbNav" TagPrefix="uc" %>
<%@ Register Src="~/Controls/NoRecord.ascx" TagName="NoRecord" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>预约记录</title></head>
<body>
<form id="form1" runat="server">
<asp:ScriptManager ID="ScriptManager1" runat="server" />
<td:TordeniaToolbar ID="ucPageHeader" runat="server" Title="预约记录" />
<div id="divOrderList" runat="server"></div>
<div id="divOrderList4Admin" runat="server">
<uc:BreadcrumbNav ID="breadcrumbNav" runat="server" />
<asp:DropDownList ID="ddlAreaList" runat="server" />
<asp:TextBox ID="txtOrderNo" runat="server" />
<asp:TextBox ID="txtLP" runat="server" />
<asp:TextBox ID="txtWorkStationNo" runat="server" />
<asp:TextBox ID="txtBookingPerson" runat="server" />
<asp:TextBox ID="txtBookingPersonTel" runat="server" />
<asp:TextBox ID="txtCertificateNo" runat="server" />
<asp:TextBox ID="txtStartTime" runat="server" />
<asp:TextBox ID="txtEndTime" runat="server" />
<asp:DropDownList ID="ddlOrderStatusList" runat="server" />
<asp:LinkButton ID="btnSearch" runat="server" OnClick="btnSearch_Click" Text="查询" />
<asp:LinkButton ID="btnReset" runat="server" OnClick="btnReset_Click" Text="重置" />
<asp:LinkButton ID="btnCancelBook" runat="server" OnClick="btnCancelBook_Click" Text="取消预约" />
<td:TordeniaGridView ID="gvOrderList" runat="server" />
</div>
<uc:NoRecord ID="divEmpty" runat="server" Visible="false" />
</form>
</body>
</html>
