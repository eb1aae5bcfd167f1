<%@ Page Language="C#" Inherits="tordenia.CATone.Web.Businesses.CouponSearch" %>
<%@ Register Assembly="tordenia.CATone.Web.Controls" Namespace="tordenia.CATone.Web.Controls" TagPrefix="td" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>优惠券查询</title></head>
<body>
<form id="form1" runat="server">
<td:TordeniaToolbar ID="ucPageHeader" runat="server" Title="优惠券查询" />
<asp:DropDownList ID="ddlDiscountTypeList" runat="server" />
<asp:TextBox ID="txtBarcode" runat="server" />
<asp:TextBox ID="txtDiscountName" runat="server" />
<asp:TextBox ID="txtStartExpiryDate" runat="server" /> <asp:TextBox ID="txtEndExpiryDate" runat="server" />
<asp:TextBox ID="txtStartPrintTime" runat="server" /> <asp:TextBox ID="txtEndPrintTime" runat="server" />
<asp:LinkButton ID="btnSearch" runat="server" Text="查询" OnClick="btnSearch_Click" />
<asp:LinkButton ID="btnReset" runat="server" Text="重置" OnClick="btnReset_Click" />
<td:TordeniaGridView ID="gvList" runat="server" AutoGenerateColumns="false" OnRowDataBound="List_RowDataBound">
<Columns>
<asp:BoundField DataField="CouponNumber" HeaderText="优惠券号" />
<asp:BoundField DataField="DiscountName" HeaderText="优惠券名称" />
</Columns>
</td:TordeniaGridView>
</form>
</body>
</html>
