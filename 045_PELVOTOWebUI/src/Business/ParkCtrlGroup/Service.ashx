<%@ WebHandler Language="C#" Class="PELVOTO.WebUI.Business.ParkCtrlGroup.Service" %>
