<%@ Page Language="C#" Inherits="tordenia.CATone.Web.Businesses.CouponIssue" %>
<%@ Register Assembly="tordenia.CATone.Web.Controls" Namespace="tordenia.CATone.Web.Controls" TagPrefix="td" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>发放优惠券</title></head>
<body>
<form id="form1" runat="server">
<td:TordeniaToolbar ID="ucPageHeader" runat="server" Title="发放优惠券">
<td:TordeniaToolbarMenuItem ID="btnCouponPrint" runat="server" />
</td:TordeniaToolbar>
<asp:TextBox ID="txtDiscountName" runat="server" />
<asp:TextBox ID="txtHeader" runat="server" />
<asp:TextBox ID="txtRemark" runat="server" />
<asp:TextBox ID="txtExpiryDate" runat="server" />
<input id="hourSet" type="text" runat="server" />
<input id="miniteSet" type="text" runat="server" />
<asp:TextBox ID="txtIssueNum" runat="server" />
<asp:TextBox ID="txtUsageCount" runat="server" />
<script type="text/javascript">
var couponDay = <%= CouponDay %>, couponHour = <%= CouponHour %>, fixExpirationDate = <%= AllowUseFixExpirationDate ? "true" : "false" %>;
var expiryDate = '<%= TimeNow %>', expiryHour = <%= TimeHour %>, expiryMinute = <%= TimeMinute %>;
</script>
</form>
</body>
</html>
