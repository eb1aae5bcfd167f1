<%@ Page Language="C#" Inherits="tordenia.CATone.Web.Park.ParkPayOfflineTransfer" %>
<%@ Register TagPrefix="uc" TagName="BreadcrumbNav" Src="~/Controls/BreadcrumbNav.ascx" %>
<%@ Register Assembly="tordenia.CATone.Web.Controls" Namespace="tordenia.CATone.Web.Controls" TagPrefix="td" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>停车缴费线下转结</title></head>
<body>
<form id="form1" runat="server">
<uc:BreadcrumbNav ID="breadcrumbNav" runat="server" />
<asp:DropDownList ID="ddlAreaList" runat="server" />
<asp:DropDownList ID="ddlPayTypeList" runat="server" />
<input id="txtYearMonth" type="text" runat="server" />
<asp:LinkButton ID="btnSearch" runat="server" Text="查询" OnClick="btnSearch_Click" />
<asp:LinkButton ID="btnTransfer" runat="server" Text="转结" OnClick="btnTransfer_Click" />
<asp:LinkButton ID="btnExport" runat="server" Text="导出" OnClick="btnExport_Click" />
实付总金额：<span id="lbTotalAmount" runat="server"></span>
结算总金额：<span id="lbTotalSettlementAmount" runat="server"></span>
<span id="lbTransferStatus" runat="server"></span>
<td:TordeniaGridView ID="gvOrderList" runat="server" AutoGenerateColumns="false" OnRowDataBound="OrderList_RowDataBound">
<Columns>
<asp:BoundField DataField="OrderNo" HeaderText="订单号" />
<asp:BoundField DataField="BarCode" HeaderText="车牌/卡号" />
<asp:BoundField DataField="Amount" HeaderText="实付金额(元)" DataFormatString="{0:F2}" />
</Columns>
</td:TordeniaGridView>
</form>
</body>
</html>
