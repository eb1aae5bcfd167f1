<%@ Page Language="C#" Inherits="tordenia.CATone.Web.Guest.VisitorOrderAdd" %>
<%@ Register Assembly="tordenia.CATone.Web.Controls" Namespace="tordenia.CATone.Web.Controls" TagPrefix="td" %>
<%@ Register Src="~/Controls/AreaSelector.ascx" TagName="AreaSelector" TagPrefix="uc" %>
<%@ Register Src="~/Controls/FaceRecognition.ascx" TagName="FaceRecognition" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>访客邀请</title></head>
<body>
<form id="form1" runat="server">
<td:TordeniaToolbar ID="ucPageHeader" runat="server" Title="访客邀请">
<td:TordeniaToolbarMenuItem ID="TordeniaToolbarMenuItem1" runat="server" />
</td:TordeniaToolbar>
<uc:AreaSelector ID="ucAreaSelector" runat="server" />
<uc:FaceRecognition ID="ucFaceRecognition" runat="server" />
</form>
</body>
</html>
