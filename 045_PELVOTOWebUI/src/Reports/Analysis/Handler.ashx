<%@ WebHandler Language="C#" Class="PELVOTO.WebUI.Reports.Analysis.Handler" %>
