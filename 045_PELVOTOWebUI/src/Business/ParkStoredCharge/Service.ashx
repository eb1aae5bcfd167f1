<%@ WebHandler Language="C#" Class="PELVOTO.WebUI.Business.ParkStoredCharge.Service" %>
