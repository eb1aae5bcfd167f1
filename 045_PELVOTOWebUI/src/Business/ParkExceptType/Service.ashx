<%@ WebHandler Language="C#" Class="PELVOTO.WebUI.Business.ParkExceptType.Service" %>
