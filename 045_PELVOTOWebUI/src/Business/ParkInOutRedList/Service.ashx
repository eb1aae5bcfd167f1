<%@ WebHandler Language="C#" Class="PELVOTO.WebUI.Business.ParkInOutRedList.Service" %>
