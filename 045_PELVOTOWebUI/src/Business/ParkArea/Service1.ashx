<%@ WebHandler Language="C#" Class="PELVOTO.WebUI.Business.ParkArea.Service1" %>
