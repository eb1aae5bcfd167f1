<%@ WebHandler Language="C#" Class="PELVOTO.WebUI.Report.Customization.Traffic.Service" %>
