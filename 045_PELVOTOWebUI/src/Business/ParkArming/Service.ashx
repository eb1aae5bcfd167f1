<%@ WebHandler Language="C#" Class="PELVOTO.WebUI.Business.ParkArming.Service" %>
