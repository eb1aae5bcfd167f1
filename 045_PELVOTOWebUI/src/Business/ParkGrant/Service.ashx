<%@ WebHandler Language="C#" Class="PELVOTO.WebUI.Business.ParkGrant.Service" %>
