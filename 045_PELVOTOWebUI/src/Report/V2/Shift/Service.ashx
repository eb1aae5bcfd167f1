<%@ WebHandler Language="C#" Class="PELVOTO.WebUI.Report.V2.Shift.Service" %>
