<%@ WebHandler Language="C#" Class="ALROREN.Report.WebUI.Report.HandlerV2" %>
