<%@ WebHandler Language="C#" Class="PELVOTO.WebUI.Report.Customization.Charge.Service" %>
