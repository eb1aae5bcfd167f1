<%@ Page Language="C#" Inherits="tordenia.CATone.Web.Car.ParkInOutSearch" %>
<%@ Register TagPrefix="uc" TagName="BreadcrumbNav" Src="~/Controls/BreadcrumbNav.ascx" %>
<%@ Register Assembly="tordenia.CATone.Web.Controls" Namespace="tordenia.CATone.Web.Controls" TagPrefix="td" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>进出记录查询</title></head>
<body>
<form id="form1" runat="server">
<uc:BreadcrumbNav ID="breadcrumbNav" runat="server" />
<div id="divOrderList4Admin" runat="server">
<asp:TextBox ID="txtSearchNo" runat="server" />
<asp:DropDownList ID="ddlAreaList" runat="server" />
<asp:TextBox ID="txtInTimeStart" runat="server" /> <asp:TextBox ID="txtInTimeEnd" runat="server" />
<asp:TextBox ID="txtOutTimeStart" runat="server" /> <asp:TextBox ID="txtOutTimeEnd" runat="server" />
<asp:LinkButton ID="btnSearch" runat="server" Text="查询" OnClick="btnSearch_Click" />
<asp:LinkButton ID="btnReset" runat="server" Text="重置" OnClick="btnReset_Click" />
<asp:LinkButton ID="btnExport" runat="server" Text="导出" />
<asp:Label ID="lblAmount" runat="server" />
<td:TordeniaGridView ID="gvOrderList" runat="server" AutoGenerateColumns="false" OnRowDataBound="List_RowDataBound" OnRowCommand="List_RowCommand">
<Columns>
<asp:BoundField DataField="LicensePlate" HeaderText="车牌" />
<asp:BoundField DataField="CardNo" HeaderText="卡号" />
<asp:TemplateField HeaderText="进场时间"><ItemTemplate><%# FormatDateTime((DateTime)Eval("InDate")) %></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="离场时间"><ItemTemplate><%# FormatDateTime((DateTime)Eval("OutDate")) %></ItemTemplate></asp:TemplateField>
</Columns>
</td:TordeniaGridView>
</div>
</form>
</body>
</html>
