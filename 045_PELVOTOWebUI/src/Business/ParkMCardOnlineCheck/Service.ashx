<%@ WebHandler Language="C#" Class="PELVOTO.WebUI.Business.ParkMCardOnlineCheck.Service" %>
