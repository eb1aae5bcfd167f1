<%@ Control Language="C#" Inherits="tordenia.CATone.Web.Controls.NoRecord" %>
<div id="<%= ClientID %>"<%= Hidden ? " style=\"display:none\"" : "" %>>暂无记录</div>
