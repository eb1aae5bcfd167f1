<%@ WebHandler Language="C#" Class="PELVOTO.WebUI.Mobile.Center.Service" %>
