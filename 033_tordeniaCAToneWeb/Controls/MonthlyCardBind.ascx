<%@ Control Language="C#" Inherits="tordenia.CATone.Web.Controls.MonthlyCardBind" %>
<div class="monthlycardbind">
  <div id="divBindCancel" runat="server"></div>
  <div id="divViewCancel" runat="server"></div>
</div>
