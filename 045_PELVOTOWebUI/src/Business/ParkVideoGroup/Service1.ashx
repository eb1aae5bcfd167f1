<%@ WebHandler Language="C#" Class="PELVOTO.WebUI.Business.ParkVideoGroup.Service1" %>
