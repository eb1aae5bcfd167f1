<%@ Page Language="C#" Inherits="tordenia.CATone.Web.Sys.CacheManage" %>
<%@ Register Src="~/Controls/BreadcrumbNav.ascx" TagName="BreadcrumbNav" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>缓存管理</title></head>
<body>
<form id="form1" runat="server">
<uc:BreadcrumbNav ID="breadcrumbNav" runat="server" />
<asp:CheckBox ID="chkArea" runat="server" Text="分区信息" />
<asp:CheckBox ID="chkBerthMap" runat="server" Text="车位地图" />
<asp:CheckBox ID="chkPropertyManager" runat="server" Text="物业管理员" />
<asp:LinkButton ID="btnUpdateCache" runat="server" Text="更新缓存" OnClick="btnUpdateCache_Click" />
</form>
</body>
</html>
