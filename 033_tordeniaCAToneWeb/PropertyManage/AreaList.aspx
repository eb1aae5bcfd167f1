<%@ Page Language="C#" Inherits="tordenia.CATone.Web.PropertyManage.AreaList" %>
<%@ Register TagPrefix="uc" TagName="BreadcrumbNav" Src="~/Controls/BreadcrumbNav.ascx" %>
<%@ Register Assembly="tordenia.CATone.Web.Controls" Namespace="tordenia.CATone.Web.Controls" TagPrefix="td" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>分区一览</title></head>
<body>
<form id="form1" runat="server">
<uc:BreadcrumbNav ID="breadcrumbNav" runat="server" />
<asp:TextBox ID="txtAreaName" runat="server" />
<asp:LinkButton ID="btnSearch" runat="server" Text="查询" OnClick="btnSearch_Click" />
<td:TordeniaGridView ID="gvAreaList" runat="server" AutoGenerateColumns="false" OnRowDataBound="AreaList_RowDataBound" OnRowCommand="AreaList_RowCommand">
<Columns>
<asp:BoundField DataField="AreaID" HeaderText="分区ID" />
<asp:BoundField DataField="AreaNo" HeaderText="分区" />
<asp:TemplateField HeaderText="操作"><ItemTemplate>
<asp:LinkButton ID="lnkEdit" runat="server" CommandName="edit" CommandArgument='<%# Eval("AreaID") %>' Text="编辑" />
<asp:LinkButton ID="lnkDelete" runat="server" CommandName="del" CommandArgument='<%# Eval("AreaID") %>' Text="删除" />
<asp:LinkButton ID="lnkSearchBack" runat="server" CommandName="searchBack" CommandArgument='<%# Eval("AreaID") %>' Text="备份分区" />
<asp:LinkButton ID="lnkAddBack" runat="server" CommandName="addBack" CommandArgument='<%# Eval("AreaID") %>' Text="添加备份分区" />
</ItemTemplate></asp:TemplateField>
</Columns>
</td:TordeniaGridView>
</form>
</body>
</html>
